/*
 * Shows the app version and the device's software and firmware revisions. The device comes from
 * the hosting activity. A details dialog lists the bootloader, application and device metadata.
 * While resumed, the fragment follows ReadyStateChanged. A ready device enables the details button
 * and fills in the revisions; otherwise the button is disabled and dashes are shown.
 */
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using FenvoVex.Logging;
using WirelessOnePortable;
using System;
using Android.App;
using Android.Content;
using Android.Net;

namespace WirelessOneDroid.Fragments
{
  public class AboutFragment : Android.Support.V4.App.Fragment
  {

    /// <summary>
    /// Set in OnCreate and may be null there. OnResume, OnPause and the ready handler use it
    /// without a check, so the host must supply a device.
    /// </summary>
    private WirelessOneDevice Device { get; set; }

    private Button DetailButton { get; set; }

    private TextView AppVersionTextView { get; set; }

    private TextView SoftwareVersionTextView { get; set; }

    private TextView FirmwareVersionTextView { get; set; }

    /// <summary>
    /// Metadata?. leaves each value empty when Metadata is null. The text is built each time it is
    /// read, so the dialog shows the current metadata.
    /// </summary>
    public string DetailString => $"MCP Bootloader P/N: {Device.Metadata?.McpBootloaderPartNumber}\n" +
                                  $"MCP Bootloader Version: {Device.Metadata?.McpBootloaderVersion}\n" +
                                  $"MCP Bootloader Build: {Device.Metadata?.McpBootloaderBuild}\n" +

                                  $"MCP Application P/N: {Device.Metadata?.McpApplicationPartNumber}\n" +
                                  $"MCP Application Version: {Device.Metadata?.McpApplicationVersion}\n" +
                                  $"MCP Application Build: {Device.Metadata?.McpApplicationBuild}\n" +

                                  $"Device P/N: {Device.Metadata?.DeviceMetadataPartNumber}\n" +
                                  $"Device Version: {Device.Metadata?.DeviceMetadataVersion}\n" +
                                  $"Device S/N: {Device.Metadata?.DeviceMetadataSerialNumber}\n";

    public override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);

      Device = (Activity as IWirelessOneDeviceActivity)?.Device;
      if (Device == null)
      {
        // Only logs; the fragment carries on with a null Device.
        Output.WriteLine(OutputChannel.Diagnostics, $"{nameof(PressureControlFragment)} Could not find Device in Activity");
      }
    }

    public override void OnPause()
    {
      base.OnPause();

      // Paired with the subscription in OnResume, so the handler is attached once per resume and
      // receives no events while paused.
      Device.ReadyStateChanged -= DeviceOnReadyStateChanged;
    }

    public override void OnResume()
    {
      base.OnResume();

      Device.ReadyStateChanged += DeviceOnReadyStateChanged;

      SetControlsState(Device.DeviceReady);
    }

    private void DeviceOnReadyStateChanged(bool b)
    {
      SetControlsState(b);
    }

    private void SetControlsState(bool state)
    {
      if (state)
      {
        SetGuiState(true);

        // In the ready state Metadata is read without a null check, so a ready device is assumed
        // to have metadata.
        SoftwareVersionTextView.Text = $"Software revision: {Device.Metadata.SoftwareRevision}";
        FirmwareVersionTextView.Text = $"Firmware revision: {Device.Metadata.FirmwareRevision}";
      }
      else
      {
        SetGuiState(false);

        SoftwareVersionTextView.Text = $"Software revision: -";
        FirmwareVersionTextView.Text = $"Firmware revision: -";
      }
    }

    private void SetGuiState(bool guiEnabled)
    {
      DetailButton.Enabled = guiEnabled;
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      View view = inflater.Inflate(Resource.Layout.fragment_about, container, false);

      AppVersionTextView = view.FindViewById<TextView>(Resource.Id.appVersionLabel);
      // Filled once, when the view is created, from the installed package's version name.
      AppVersionTextView.Text = $"App version: {Context.PackageManager.GetPackageInfo(Context.PackageName, 0).VersionName}";

      SoftwareVersionTextView = view.FindViewById<TextView>(Resource.Id.softwareVersionLabel);
      FirmwareVersionTextView = view.FindViewById<TextView>(Resource.Id.firmwareVersionLabel);

      TextView privacyTextView = view.FindViewById<TextView>(Resource.Id.privacyTextView);

      DetailButton = view.FindViewById<Button>(Resource.Id.detailButton);
      DetailButton.Click += DetailsButton_Click;

      // LinkMovementMethod makes the links in the privacy text clickable.
      privacyTextView.MovementMethod = LinkMovementMethod.Instance;

      return view;
    }

    private void DetailsButton_Click(object sender, EventArgs e)
    {
      AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
      builder.SetTitle("Details");
      // The empty handler means OK only dismisses the dialog.
      builder.SetPositiveButton("OK", (o, args) => { });
      builder.SetCancelable(true);
      builder.SetMessage(DetailString);

      builder.Create().Show();
    }


  }
}
