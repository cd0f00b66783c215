/*
 * One row in a trouble-code list, showing a single DiagnosticTroubleCode in either its active or
 * its pending form. It inflates its layout into itself, clears the child ids, and re-runs Sync on
 * the UI thread whenever the code raises PropertyChanged. Sync sets the row's visibility, its text
 * and whether the detail lines show.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using iAirPortable;
using System.ComponentModel;

namespace WirelessOneDroid.Fragments.Helpers
{
  public class TroubleCodeItem : LinearLayout
  {

    private Activity BaseActivity { get; set; }
    private TroubleCodeItemType Type { get; set; }
    private View TroubleCodeView { get; set; }
    private TextView DescriptionTextView { get; set; }
    private TextView DetailedDescriptionTextView { get; set; }

    private TextView CodeTextView { get; set; }
    public DiagnosticTroubleCode TroubleCode { get; set; }

    public bool ShowDetails { get; set; }

    public TroubleCodeItem(Activity activity, IAttributeSet attrs, DiagnosticTroubleCode troubleCode, TroubleCodeItemType type) : base(activity, attrs)
    {
      LayoutInflater inflater = LayoutInflater.From(activity);
      BaseActivity = activity;
      TroubleCodeView = inflater.Inflate(Resource.Layout.trouble_code_item, this);
      DescriptionTextView = TroubleCodeView.FindViewById<TextView>(Resource.Id.DescriptionTextView);
      DetailedDescriptionTextView = TroubleCodeView.FindViewById<TextView>(Resource.Id.DetailedDescriptionTextView);
      CodeTextView = TroubleCodeView.FindViewById<TextView>(Resource.Id.textView1);

      // An id of -1 means no id. Many rows built from the same layout share one parent, so this
      // keeps their children from having the same ids.
      TroubleCodeView.Id = -1;
      DescriptionTextView.Id = -1;
      DetailedDescriptionTextView.Id = -1;
      CodeTextView.Id = -1;

      TroubleCode = troubleCode;
      Type = type;
      TroubleCode.PropertyChanged += TroubleCode_PropertyChanged;

      Sync();
    }

    private void TroubleCode_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Sync touches views, so it is queued on the UI thread whatever thread raised the change.
      BaseActivity.RunOnUiThread(Sync);
    }

    private void Sync()
    {
      // Active rows show only while TestFailed is set, and pending rows only while Pending is set.
      // One code can therefore appear in both lists.
      if (Type == TroubleCodeItemType.Active)
      {
        Visibility = TroubleCode.TestFailed ? ViewStates.Visible : ViewStates.Gone;
      }

      if (Type == TroubleCodeItemType.Pending)
      {
        Visibility = TroubleCode.Pending ? ViewStates.Visible : ViewStates.Gone;
      }

      DescriptionTextView.Text = $"{TroubleCode.ShortDescription} {TroubleCode.Identifier}";
      DetailedDescriptionTextView.Text = $"{TroubleCode.LongDescription}";
      // X2 prints two upper-case hex digits; for example, a StatusMask of 9 and an AgingCounter of
      // 10 give "S09 A0A".
      CodeTextView.Text = $"S{TroubleCode.StatusMask:X2} A{TroubleCode.AgingCounter:X2} D{TroubleCode.SnapShotData} U{TroubleCode.UpdatedSnapShotData}";

      // Setting ShowDetails does not call Sync, so detail lines appear at the next property change
      // after DetailsPresent is set.
      if (TroubleCode.DetailsPresent && ShowDetails)
      {
        DetailedDescriptionTextView.Visibility = ViewStates.Visible;
        CodeTextView.Visibility = ViewStates.Visible;
      }
      else
      {
        DetailedDescriptionTextView.Visibility = ViewStates.Gone;
        CodeTextView.Visibility = ViewStates.Gone;
      }
    }
  }
}
