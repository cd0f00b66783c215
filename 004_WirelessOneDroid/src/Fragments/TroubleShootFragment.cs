/*
 * Lists the device's trouble codes in a failed-test column and a pending-test column, with two
 * TroubleCodeItem rows per code. Tapping a row hides details on all rows, flags the tapped row and
 * asks the device for that code's detailed data. The row's own property-change Sync then shows the
 * details. The Clear button confirms and then clears the codes. The usage button reads usage data
 * and shows it in a dialog. Both buttons are enabled only while the fragment is resumed and the
 * device is ready.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using FenvoVex.Logging;
using iAirPortable;
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using WirelessOneDroid.Fragments.Helpers;
using WirelessOnePortable;

namespace WirelessOneDroid.Fragments
{
  public class TroubleshootFragment : Android.Support.V4.App.Fragment
  {
    /// <summary>
    /// Taken from the host in OnCreate. A null device is only logged, and the later methods
    /// dereference it.
    /// </summary>
    private WirelessOneDevice Device { get; set; }

    private Button ClearButton { get; set; }

    private Button UsageDataButton { get; set; }

    private LinearLayout TestFailedLayout { get; set; }
    private LinearLayout TestPendingLayout { get; set; }

    /// <summary>
    /// Hours are printed as whole total hours, so runs longer than a day do not wrap; minutes and
    /// seconds come from the mm:ss format. For example, 26 h 5 min 7 s gives "26:05:07". A null
    /// Device or UsageData leaves every value empty.
    /// </summary>
    public string UsageDataString => $"Battery Count: {Device?.UsageData?.BatteryCount}\n" +
                                     $"Ignition Count: {Device?.UsageData?.IgnitionCount}\n" +
                                     $"Manifold Time: {(int?)Device?.UsageData?.ManifoldOnTime.TotalHours}:{Device?.UsageData?.ManifoldOnTime:mm\\:ss}\n" +
                                     $"Valve Cycles: {Device?.UsageData?.ValveCycleCount}\n" +
                                     $"Compressor Time: {(int?)Device?.UsageData?.CompressorRunTime.TotalHours}:{Device?.UsageData?.CompressorRunTime:mm\\:ss}\n" +
                                     $"Compressor Cycles: {Device?.UsageData?.CompressorCycleCount}";

    public override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);

      Device = (Activity as IWirelessOneDeviceActivity)?.Device;
      if (Device == null)
      {
        Output.WriteLine(OutputChannel.Diagnostics, $"{nameof(PressureControlFragment)} Could not find Device in Activity");
      }
    }

    public override void OnPause()
    {
      base.OnPause();

      Device.ReadyStateChanged -= DeviceOnReadyStateChanged;
      // Pausing disables the buttons, and they stay off until OnResume reads the ready state
      // again.
      SetControlsState(false);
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
      }
      else
      {
        SetGuiState(false);
      }
    }

    private void SetGuiState(bool guiEnabled)
    {
      ClearButton.Enabled = guiEnabled;
      UsageDataButton.Enabled = guiEnabled;
    }

    /// <summary>
    /// Holds both rows of every code, so a tap can reset all of them.
    /// </summary>
    private List<TroubleCodeItem> Codes { get; set; }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      base.OnCreateView(inflater, container, savedInstanceState);

      Codes = new List<TroubleCodeItem>();
      View view = inflater.Inflate(Resource.Layout.fragment_troubleshoot, container, false);

      TestFailedLayout = view.FindViewById<LinearLayout>(Resource.Id.TestFailedLayout);
      TestPendingLayout = view.FindViewById<LinearLayout>(Resource.Id.TestPendingLayout);

      // Rows are built only from the codes present when the view is created.
      foreach (DiagnosticTroubleCode diagnosticTroubleCode in Device.Diagnostics.TroubleCodes)
      {
        TroubleCodeItem activeTestItemView = new TroubleCodeItem(Activity, null, diagnosticTroubleCode, TroubleCodeItemType.Active);
        TroubleCodeItem pendingTestItemView = new TroubleCodeItem(Activity, null, diagnosticTroubleCode, TroubleCodeItemType.Pending);
        Codes.Add(activeTestItemView);

        Codes.Add(pendingTestItemView);

        activeTestItemView.Click += TestItem_Click;

        pendingTestItemView.Click += TestItem_Click;

        // AddView is queued with Post, so the rows are added later on the UI thread rather than
        // during OnCreateView.
        TestFailedLayout.Post((() =>
        {
          TestFailedLayout.AddView(activeTestItemView);
        }));

        TestPendingLayout.Post((() =>
        {
          TestPendingLayout.AddView(pendingTestItemView);
        }));
      }

      ClearButton = view.FindViewById<Button>(Resource.Id.ClearMenu);
      ClearButton.Click += ClearButton_Click;

      UsageDataButton = view.FindViewById<Button>(Resource.Id.usageDataButton);
      UsageDataButton.Click += UsageDataButton_Click;

      return view;
    }

    private async void TestItem_Click(object sender, EventArgs e)
    {
      if (!(sender is TroubleCodeItem troubleCodeItem)) return;

      // Clearing DetailsPresent on every code collapses earlier details when each row next syncs.
      // Both rows of a code share one TroubleCode, but only the tapped row gets ShowDetails.
      Codes.ForEach((p) => { p.ShowDetails = false; });
      Codes.ForEach(p => { p.TroubleCode.DetailsPresent = false; });

      troubleCodeItem.ShowDetails = true;

      await Device.Diagnostics.GetDetailedTroubleCode(troubleCodeItem.TroubleCode);
    }

    private async void UsageDataButton_Click(object sender, EventArgs e)
    {
      try
      {
        // The read goes through the static WirelessOneDevice.Instance, while the dialog text reads
        // Device.UsageData.
        await WirelessOneDevice.Instance.UsageData.ReadUsage();

        AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
        builder.SetTitle("Usage Data");
        builder.SetPositiveButton("OK", (o, args) => { });
        builder.SetCancelable(true);
        builder.SetMessage(UsageDataString);

        // The dialog is shown only after the read succeeds; a failure goes to the catch below and
        // is only logged.
        builder.Create().Show();
      }
      catch (Exception ex)
      {
        UnexpectedException.LogUnexpectedException(this, ex, "Unexpected Exception");
      }
    }

    private void ClearButton_Click(object sender, EventArgs e)
    {
      try
      {
        AlertDialog.Builder builder = new AlertDialog.Builder(Activity);

        builder.SetTitle("Clear Errors");

        builder.SetMessage("This will clear all dormant errors, are you sure?");

        // No only dismisses the dialog; nothing is cleared.
        builder.SetNegativeButton("No", (sender2, e2) => { });

        builder.SetPositiveButton("Yes", async (sender2, e2) =>
        {
          // The list updates through each code's property notifications, not from here. The
          // lambda runs when the button is pressed, outside the catch below, so it has its own.
          try
          {
            await Device.Diagnostics.ClearTroubleCodes();
          }
          catch (Exception ex)
          {
            UnexpectedException.LogUnexpectedException(this, ex, "Unexpected Exception");
          }
        });

        builder.Create().Show();
      }
      catch (Exception ex)
      {
        UnexpectedException.LogUnexpectedException(this, ex, "Unexpected Exception");
      }
    }
  }
}
