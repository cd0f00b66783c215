/*
 * Inflates the settings layout and places a new PreferenceControlFragment into its
 * settingsPreferenceFragment container through the child fragment manager. Each view creation
 * builds a fresh preference fragment and replaces any earlier one in that container.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using WirelessOnePortable;

namespace WirelessOneDroid.Fragments
{
    public class SettingsControlFragment : Fragment
    {
        private PreferenceControlFragment PreferenceControl { get; set; }
        
        public override View OnCreateView(LayoutInflater inflater, 
            ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = inflater.Inflate(Resource.Layout.SettingsFragment, container, false);
            this.PreferenceControl = new PreferenceControlFragment();
            var ft = this.ChildFragmentManager.BeginTransaction();
            ft.Replace(Resource.Id.settingsPreferenceFragment, PreferenceControl);
            ft.Commit();
            return view;
        }
    }
}
