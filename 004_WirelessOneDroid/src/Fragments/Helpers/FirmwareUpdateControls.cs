/*
 * Builds two alert dialogs without showing them: a non-cancelable "required" prompt and a
 * cancelable "available" prompt. Both positive-button handlers are empty, so pressing those
 * buttons only dismisses the dialog.
 */
using Android.App;
using Android.Content;
using Android.Views;

namespace WirelessOneDroid.Fragments.Helpers
{
  public class FirmwareUpdateControls
  {
    public AlertDialog MustUpdateDialog(Activity activity)
    {
      AlertDialog.Builder builder = new AlertDialog.Builder(activity);
      builder.SetTitle("Update Required");
      builder.SetMessage("An important safety update is required.");
      builder.SetPositiveButton("Update", (o, args) => { });
      // Back and outside touches do not close this dialog; only the Update button does.
      builder.SetCancelable(false);
      return builder.Create();
    }

    public AlertDialog MayUpdateDialog(Activity activity)
    {
      AlertDialog.Builder builder = new AlertDialog.Builder(activity);
      builder.SetTitle("Update Available");
      builder.SetPositiveButton("OK", (o, args) => { });
      builder.SetCancelable(true);
      builder.SetMessage("An update is available, update now?");
      return builder.Create();
    }
  }
}
