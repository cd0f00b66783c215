/*
 * Drives a screen for viewing and setting a device's pressure setpoint and its three stored
 * presets. Values are shown in PSI or bar, while the device side holds them as whole kPa. OnCreate
 * takes the device from the host activity and OnCreateView binds the views and wires their
 * handlers. OnResume and OnPause then follow the device's ready state, attaching or dropping
 * PropertyChanged handlers that resync the text, icons and status line. The up/down buttons and
 * the keyboard only change the text box; a one-shot 3 s timer, restarted by each edit, later
 * parses the box and writes the setpoint. Presets are applied by tapping a row twice within a
 * second 3 s window, and changed either through a per-preset dialog or through a long-press
 * confirm that copies the box's value.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V7.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using FenvoVex.Logging;
using ValraDor.Controls.ControlHelpers;
using iAirPortable;
using System;
using System.Threading.Tasks;
using Timer = System.Timers.Timer;
using WirelessOneDroid.Events;
using WirelessOnePortable;
using PressureUnits = WirelessOnePortable.WirelessOneEnums.PressureUnits;

namespace WirelessOneDroid.Fragments
{
    public class PressureControlFragment : Android.Support.V4.App.Fragment

    {
        #region autos

        /// <summary>
        /// True from the moment the pressure box gains focus until Done is pressed or focus leaves
        /// it; while it is true, losing focus puts the device's setpoint back into the box and
        /// drops the typed text.
        /// </summary>
        private bool editing;
        /// <summary>
        /// Preset row waiting for its second tap, 1 to 3, or 0 for none; code writes it through
        /// SelectedPresetNumber so that the row highlight follows.
        /// </summary>
        private int selectedPresetNumber;
        private LinearLayout baseLayout;
        private TextView statusTextView;
        private View fillerViewVertical1;
        private ImageButton upButton;
        private View fillerViewVertical2;
        private LinearLayout textLinearLayout;
        private View fillerViewHorizontal;
        private EditText pressureValue;
        private TextView pressureValueUnitTag;
        private View fillerViewVertical3;
        private ImageButton downButton;
        private View fillerViewVertical4;
        private LinearLayout preset1Layout;
        private ImageView leftImage1;
        private TextView presetName1;
        private TextView presetValue1;
        private ImageButton rightImageButton1;
        private LinearLayout preset2Layout;
        private ImageView leftImage2;
        private TextView presetName2;
        private TextView presetValue2;
        private ImageButton rightImageButton2;
        private LinearLayout preset3Layout;
        private ImageView leftImage3;
        private TextView presetName3;
        private TextView presetValue3;
        private ImageButton rightImageButton3;

        /// <summary>
        /// Taken from the host activity in OnCreate; every sync and every write below goes through
        /// its Setpoint, Status, Preset1 to Preset3 and UnitConfig.
        /// </summary>
        private WirelessOneDevice Device { get; set; }

        /// <summary>
        /// Left-hand row icons: the orange set marks the preset the device reports as active, and
        /// the white set marks the others; SetActivePreset picks between them.
        /// </summary>
        private Drawable PresetOneActiveDrawable { get; set; }
        private Drawable PresetTwoActiveDrawable { get; set; }
        private Drawable PresetThreeActiveDrawable { get; set; }

        private Drawable PresetOneInactiveDrawable { get; set; }
        private Drawable PresetTwoInactiveDrawable { get; set; }
        private Drawable PresetThreeInactiveDrawable { get; set; }

        /// <summary>
        /// One instance shared by all three rows as the background of an unselected row.
        /// </summary>
        private Drawable Transparent { get; set; } = new ColorDrawable(Color.Transparent);

        #endregion

        /// <summary>
        /// Limits in display units, recomputed on every read from the fixed kPa limits and the
        /// device's current units, with PSI as the fallback when the device or its unit config is
        /// missing. They pass through the same rounding as the displayed values, so in PSI they are
        /// whole numbers.
        /// </summary>
        private decimal PressureControlMin => ConvertSetPointFromKpa(WirelessOneSetpoint.PressureMinKpa, Device?.UnitConfig?.UnitsConfiguration ?? PressureUnits.PSI);
        private decimal PressureControlMax => ConvertSetPointFromKpa(WirelessOneSetpoint.PressureMaxKpa, Device?.UnitConfig?.UnitsConfiguration ?? PressureUnits.PSI);

        /// <summary>
        /// One 3000 ms period serves both timers: the pause after the last pressure edit before
        /// that edit is written, and how long a selected preset row waits for its second tap.
        /// </summary>
        private const int TimerInterval = 3000;
        /// <summary>
        /// Both timers are made one-shot in OnCreate, so each Stop and Start pair restarts a single
        /// 3 s countdown rather than a repeating one.
        /// </summary>
        private readonly Timer pressureEditTimer = new Timer(TimerInterval);
        private readonly Timer presetHighlightTimer = new Timer(TimerInterval);

        /// <summary>
        /// One dialog instance per preset, kept for the fragment's life and shown again each time
        /// its row button is tapped; OnCreate routes each dialog's OnAccepted to
        /// PresetDialogAccepted with that dialog's number.
        /// </summary>
        private PresetDialogFragment PresetDialogOne { get; set; } = new PresetDialogFragment();
        private PresetDialogFragment PresetDialogTwo { get; set; } = new PresetDialogFragment();
        private PresetDialogFragment PresetDialogThree { get; set; } = new PresetDialogFragment();

        /// <summary>
        /// The main unit tag uses these strings; the preset rows instead print the lower-cased enum
        /// name, so they read psi or bar.
        /// </summary>
        private const string PsiString = "PSI";
        private const string BarString = "bar";

        /// <summary>
        /// kPa per unit: 1 psi is 6.89476 kPa and 1 bar is 100 kPa. Every conversion below
        /// multiplies or divides by one of these.
        /// </summary>
        private const decimal PsiConversionDecimal = 6.89476m;
        private const decimal BarConversionDecimal = 100m;

        /// <summary>
        /// Runs before OnCreateView, so it sets up only what needs no views: the timer handlers,
        /// the drawables, the dialog callbacks and the device reference.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why both
            // handlers reach the views through RunOnUiThread, directly or through
            // UpdatePresetCellManagers.
            this.pressureEditTimer.AutoReset = false;
            this.pressureEditTimer.Elapsed += this.PressureEditTimer_Elapsed;
            this.presetHighlightTimer.AutoReset = false;
            this.presetHighlightTimer.Elapsed += this.PresetTimeoutTimerElapsed;

            // Loaded once here, so that SetActivePreset only swaps references.
            this.PresetOneActiveDrawable = this.Resources.GetDrawable(Resource.Drawable.one_orange);
            this.PresetTwoActiveDrawable = this.Resources.GetDrawable(Resource.Drawable.two_orange);
            this.PresetThreeActiveDrawable = this.Resources.GetDrawable(Resource.Drawable.three_orange);
            this.PresetOneInactiveDrawable = this.Resources.GetDrawable(Resource.Drawable.one_white);
            this.PresetTwoInactiveDrawable = this.Resources.GetDrawable(Resource.Drawable.two_white);
            this.PresetThreeInactiveDrawable = this.Resources.GetDrawable(Resource.Drawable.three_white);

            this.PresetDialogOne.OnAccepted += (sender, args) => this.PresetDialogAccepted(1, args);
            this.PresetDialogTwo.OnAccepted += (sender, args) => this.PresetDialogAccepted(2, args);
            this.PresetDialogThree.OnAccepted += (sender, args) => this.PresetDialogAccepted(3, args);

            // The host activity must implement IWirelessOneDeviceActivity; otherwise Device stays
            // null and only the debug line below records it.
            this.Device = (this.Activity as WirelessOnePortable.IWirelessOneDeviceActivity)?.Device;

            if (this.Device == null)
            {
                Output.WriteLine(OutputChannel.Debug, $"{nameof(PressureControlFragment)} Could not find Device in Activity");
            }
        }

        /// <summary>
        /// Stops listening for ready changes and passes false to SetControlsState. That call also
        /// drops the setpoint, status and preset handlers, disables the controls and fills in the
        /// placeholder text.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();

            this.Device.ReadyStateChanged -= this.DeviceOnReadyStateChanged;

            this.SetControlsState(false);
        }

        /// <summary>
        /// Pairs with OnPause: it subscribes to ready changes and then brings the screen up to the
        /// device's current state, because a change that happens while paused does not reach the
        /// removed handler.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            this.Device.ReadyStateChanged += this.DeviceOnReadyStateChanged;

            this.SetControlsState(this.Device.DeviceReady);
        }

        private void DeviceOnReadyStateChanged(bool b)
        {
            this.SetControlsState(b);
        }

        /// <summary>
        /// The one switch between the live screen and the idle screen, used by OnResume, by OnPause
        /// and by every ready-state change.
        /// </summary>
        private void SetControlsState(bool state)
        {
            if (state)
            {
                this.SetGuiState(true);
                // Fills the box, the unit tag, the input filter and the row icons before
                // subscribing, so they are right even if no PropertyChanged ever arrives.
                this.SyncSetpointGui();

                // Removing a handler that is not attached does nothing, so removing first and then
                // adding leaves exactly one subscription per event, even when ready=true arrives
                // several times in a row.
                this.Device.Setpoint.PropertyChanged -= this.SetpointOnPropertyChanged;
                this.Device.Status.PropertyChanged -= this.StatusPropertyChanged;
                this.Device.Preset1.PropertyChanged -= this.PresetPropertyChanged;
                this.Device.Preset2.PropertyChanged -= this.PresetPropertyChanged;
                this.Device.Preset3.PropertyChanged -= this.PresetPropertyChanged;

                this.Device.Setpoint.PropertyChanged += this.SetpointOnPropertyChanged;
                this.Device.Status.PropertyChanged += this.StatusPropertyChanged;
                this.Device.Preset1.PropertyChanged += this.PresetPropertyChanged;
                this.Device.Preset2.PropertyChanged += this.PresetPropertyChanged;
                this.Device.Preset3.PropertyChanged += this.PresetPropertyChanged;

                this.SyncPresetGui();

                // Set after the rows are synced; the next status event replaces it through
                // SyncStatusGui.
                this.statusTextView.Text = $"Connected to {this.Device.DeviceName}";
            }
            else
            {
                // With the handlers removed first, no later setpoint, status or preset change from
                // this device can rewrite the placeholders set below.
                this.Device.Setpoint.PropertyChanged -= this.SetpointOnPropertyChanged;
                this.Device.Status.PropertyChanged -= this.StatusPropertyChanged;
                this.Device.Preset1.PropertyChanged -= this.PresetPropertyChanged;
                this.Device.Preset2.PropertyChanged -= this.PresetPropertyChanged;
                this.Device.Preset3.PropertyChanged -= this.PresetPropertyChanged;

                this.SetGuiState(false);
                this.SetInertText();
            }
        }

        /// <summary>
        /// Placeholder text shown while the device is not ready. The status reads No Device
        /// Selected for a null or empty name and Searching for the name otherwise; the units read
        /// PSI whatever unit the device is configured for.
        /// </summary>
        private void SetInertText()
        {
            this.statusTextView.Text = $"{(string.IsNullOrEmpty(this.Device.DeviceName)  ? "No Device Selected" : $"Searching for {this.Device.DeviceName}")}";
            this.pressureValue.Text = "--";
            this.pressureValueUnitTag.Text = PressureControlFragment.PsiString;
            this.presetName1.Text = "Preset 1";
            this.presetValue1.Text = "-- PSI";
            this.presetName2.Text = "Preset 2";
            this.presetValue2.Text = "-- PSI";
            this.presetName3.Text = "Preset 3";
            this.presetValue3.Text = "-- PSI";
        }

        /// <summary>
        /// Each of these three handlers ignores which property changed and resyncs its whole area
        /// of the screen.
        /// </summary>
        private void StatusPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.SyncStatusGui();
        }

        private void PresetPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.SyncPresetGui();
        }

        private void SetpointOnPropertyChanged(object o, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            this.SyncSetpointGui();
        }

        /// <summary>
        /// Copies the device setpoint into the box in display units. For example, 689 kPa in PSI
        /// gives 689 / 6.89476 = 99.93, shown as "100"; in bar, 6.89 rounds to "6.9". It also
        /// resets the input filter to the current maximum and the row icons to the device's active
        /// preset.
        /// </summary>
        private void SyncSetpointGui()
        {
            this.pressureValue.Text = PressureControlFragment.SetPointToStringFromKpa(this.Device.Setpoint.SetpointKpa, this.Device.UnitConfig.UnitsConfiguration);
            // The tag is checked only against PSI, so any other unit shows bar.
            this.pressureValueUnitTag.Text = this.Device.UnitConfig.UnitsConfiguration == PressureUnits.PSI ? PressureControlFragment.PsiString : BarString;
            this.pressureValue.SetFilters(new IInputFilter[] { new InputFilterMax(this.PressureControlMax) });
            this.SetActivePreset(this.Device.Setpoint.ActivePreset);
        }

        /// <summary>
        /// Rewrites all three rows from the device, each value followed by the lower-cased unit
        /// name, for example "100 psi" or "6.9 bar". This also replaces a row's Tap again to apply
        /// label with the preset's name.
        /// </summary>
        private void SyncPresetGui()
        {
            this.presetName1.Text = this.Device.Preset1.Name;
            this.presetValue1.Text = $"{PressureControlFragment.SetPointToStringFromKpa(this.Device.Preset1.SetpointKpa, this.Device.UnitConfig.UnitsConfiguration)} {this.Device.UnitConfig.UnitsConfiguration.ToString().ToLower()}";

            this.presetName2.Text = this.Device.Preset2.Name;
            this.presetValue2.Text = $"{PressureControlFragment.SetPointToStringFromKpa(this.Device.Preset2.SetpointKpa, this.Device.UnitConfig.UnitsConfiguration)} {this.Device.UnitConfig.UnitsConfiguration.ToString().ToLower()}";

            this.presetName3.Text = this.Device.Preset3.Name;
            this.presetValue3.Text = $"{PressureControlFragment.SetPointToStringFromKpa(this.Device.Preset3.SetpointKpa, this.Device.UnitConfig.UnitsConfiguration)} {this.Device.UnitConfig.UnitsConfiguration.ToString().ToLower()}";
        }

        /// <summary>
        /// Chooses the status line. While the compressor runs or the exhaust is open, it shows the
        /// current pressure as a bare number in display units; otherwise it shows the device name
        /// and Connected. Either form gets "in motion" appended when IsInMotion is true. The work
        /// is posted with RunOnUiThread, so the view changes on the UI thread whichever thread
        /// raised the status event.
        /// </summary>
        private void SyncStatusGui()
        {
            string status = null;
            this.Activity.RunOnUiThread
            (
                () =>
                {
                    if (this.Device.Status.IsCompressorOn || this.Device.Status.IsExhaustOpen)
                    {
                        status = $"Current Pressure: {PressureControlFragment.ConvertSetPointFromKpa(this.Device.Status.CurrentPressureKpa, this.Device.UnitConfig.UnitsConfiguration)} {(this.Device.Status?.IsInMotion ?? false ? "in motion" : "")}";
                        this.statusTextView.Text = status;
                    }
                    else
                    {
                        status = this.statusTextView.Text = $"{this.Device.DeviceName} Connected {(this.Device.Status?.IsInMotion ?? false ? "in motion" : "")}";
                    }
                }
            );
        }

        /// <summary>
        /// Runs 3 s after the last edit that restarted the timer and commits the box to the device.
        /// The text is read again here, so only what the box shows at that moment counts. Text that
        /// does not parse or lies outside min and max is not written and stays in the box.
        /// </summary>
        private void PressureEditTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                this.Activity.RunOnUiThread
                (
                    async () =>
                    {
                        this.pressureEditTimer.Enabled = false;

                        if (decimal.TryParse(this.pressureValue.Text, out var newValue))
                        {
                            if ((newValue >= this.PressureControlMin) && (newValue <= this.PressureControlMax))
                            {
                                // Converted back to whole kPa: 100 PSI gives 689.476, rounded to
                                // 689, and 6.9 bar gives 690. ActivePreset 0 marks the setpoint as
                                // set by hand rather than from a preset row.
                                this.Device.Setpoint.SetpointKpa = PressureControlFragment.ConvertSetPointToKpa(newValue, this.Device.UnitConfig.UnitsConfiguration);
                                this.Device.Setpoint.ActivePreset = 0;
                                // The lambda runs later on the UI thread, outside the catch below,
                                // so a failed write is caught here.
                                try
                                {
                                    await this.Device.Setpoint.Write(false);
                                }
                                catch (Exception ex)
                                {
                                    UnexpectedException.LogUnexpectedException(this, ex, "Unexpected Exception");
                                }
                            }
                        }
                    }
                );
            }
            catch (Exception ex)
            {
                UnexpectedException.LogUnexpectedException(this, ex, "Unexpected Exception");
            }
        }

        /// <summary>
        /// Handler for the up button, and for each press its touch handler passes on through
        /// CallOnClick. It first clears any row selection and writes ActivePreset 0 to the device.
        /// It then steps the box by 1 PSI or 0.1 bar and restarts the edit timer, so the new value
        /// is sent only after 3 s without another step.
        /// </summary>
        private async void IncrementPressureNumberPicker(object sender, System.EventArgs e)
        {
            try
            {
                this.SelectedPresetNumber = 0;
                this.Device.Setpoint.ActivePreset = 0;
                await this.Device.Setpoint.Write(false);

                // Text that does not parse, such as the "--" placeholder, throws here and ends in
                // the catch below, after the write above has already gone out.
                var newValue = Decimal.Parse(this.pressureValue.Text);
                // The upper bound is exclusive, so a value already at the maximum is left as it
                // is. In PSI, 99 becomes "100"; in bar, 6.9 becomes "7.0". Values outside the
                // range are clamped to the nearer limit, and those branches leave the timer as it
                // is.
                if (newValue >= this.PressureControlMin && newValue < this.PressureControlMax)
                {
                    var incValue = this.Device.UnitConfig.UnitsConfiguration == PressureUnits.PSI ? 1.0m : 0.1m;
                    this.pressureValue.Text = PressureControlFragment.SetPointToStringFromUnits(newValue + incValue, this.Device.UnitConfig.UnitsConfiguration);
                    this.pressureEditTimer.Stop();
                    this.pressureEditTimer.Start();
                }
                else if (newValue < this.PressureControlMin)
                {
                    this.pressureValue.Text = PressureControlFragment.SetPointToStringFromUnits(this.PressureControlMin, this.Device.UnitConfig.UnitsConfiguration);
                }
                else if (newValue > this.PressureControlMax)
                {
                    this.pressureValue.Text = PressureControlFragment.SetPointToStringFromUnits(this.PressureControlMax, this.Device.UnitConfig.UnitsConfiguration);
                }
            }
            catch (Exception ex)
            {
                UnexpectedException.LogUnexpectedException(this, ex, "Unexpected Exception");
            }
        }

        /// <summary>
        /// Mirror of IncrementPressureNumberPicker: here the lower bound is exclusive, so a value
        /// at the minimum stays, and the step is subtracted instead of added.
        /// </summary>
        private async void DecrementPressureNumberPicker(object sender, System.EventArgs e)
        {
            try
            {
                this.SelectedPresetNumber = 0;
                this.Device.Setpoint.ActivePreset = 0;
                await this.Device.Setpoint.Write(false);

                var newValue = Decimal.Parse(this.pressureValue.Text);
                if (newValue > this.PressureControlMin && newValue <= this.PressureControlMax)
                {
                    var incValue = this.Device.UnitConfig.UnitsConfiguration == PressureUnits.PSI ? 1.0m : 0.1m;
                    this.pressureValue.Text = PressureControlFragment.SetPointToStringFromUnits(newValue - incValue, this.Device.UnitConfig.UnitsConfiguration);
                    this.pressureEditTimer.Stop();
                    this.pressureEditTimer.Start();
                }
                else if (newValue < this.PressureControlMin)
                {
                    this.pressureValue.Text = PressureControlFragment.SetPointToStringFromUnits(this.PressureControlMin, this.Device.UnitConfig.UnitsConfiguration);
                }
                else if (newValue > this.PressureControlMax)
                {
                    this.pressureValue.Text = PressureControlFragment.SetPointToStringFromUnits(this.PressureControlMax, this.Device.UnitConfig.UnitsConfiguration);
                }
            }
            catch (Exception ex)
            {
                UnexpectedException.LogUnexpectedException(this, ex, "Unexpected Exception");
            }
        }

        /// <summary>
        /// Gaining focus sets editing; losing focus while it is still set discards the typed text
        /// and shows the device's setpoint again. PressureEditTextEditorAction clears the flag
        /// before moving focus away, which is how a value confirmed with Done survives the focus
        /// loss.
        /// </summary>
        private void PressureMainEditTextFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            try
            {
                if (e.HasFocus)
                {
                    this.editing = true;
                }
                else
                {
                    if (this.editing)
                    {
                        this.pressureValue.Text = PressureControlFragment.SetPointToStringFromKpa(this.Device.Setpoint.SetpointKpa, this.Device.UnitConfig.UnitsConfiguration);
                        this.editing = false;
                    }
                }
            }
            catch (Exception ex)
            {
                UnexpectedException.LogUnexpectedException(this, ex, "Unexpected Exception");
            }
        }

        private void PressureEditTextEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            try
            {
                // Only the Done action is handled; any other editor action passes through with no
                // effect.
                if (e.ActionId == Android.Views.InputMethods.ImeAction.Done)
                {
                    // Must be cleared before baseLayout takes focus below; otherwise the
                    // focus-loss handler would replace the typed value with the device setpoint
                    // before it is checked.
                    this.editing = false;

                    var imm = (Android.Views.InputMethods.InputMethodManager)this.Activity.GetSystemService(Context.InputMethodService);
                    if (imm.IsActive)
                    {
                        imm.HideSoftInputFromWindow(this.pressureValue.WindowToken, 0);
                    }

                    // Moving focus to the base layout takes it out of the box, which ends the
                    // edit.
                    this.baseLayout.RequestFocus();

                    if (decimal.TryParse(this.pressureValue.Text, out var newValue) &&
                        newValue <= this.PressureControlMax && newValue >= this.PressureControlMin)
                    {
                        // Rewrites the box with the parsed decimal, so "050" becomes "50". The
                        // timer then sends it 3 s later unless another edit restarts the timer
                        // first.
                        this.pressureValue.Text = $"{newValue}";
                        this.pressureEditTimer.Stop();
                        this.pressureEditTimer.Start();
                    }
                    else
                    {
                        // Input that does not parse or is out of range is dropped: the box goes
                        // back to the device's setpoint, and a short toast says the value is
                        // invalid.
                        this.pressureValue.Text = PressureControlFragment.SetPointToStringFromKpa(this.Device.Setpoint.SetpointKpa, this.Device.UnitConfig.UnitsConfiguration);
                        Toast.MakeText(this.Context, "Invalid pressure value.", ToastLength.Short).Show();
                    }
                }
            }
            catch (Exception ex)
            {
                UnexpectedException.LogUnexpectedException(this, ex, "Unexpected Exception");
            }
        }

        /// <summary>
        /// Opens the edit dialog for the row whose button was tapped. It loads the dialog with the
        /// preset's name, its value in display units, the units and the current maximum. The
        /// IsAdded check returns early while that dialog instance is already attached, so a quick
        /// second tap does not show it again. The result comes back through OnAccepted to
        /// PresetDialogAccepted.
        /// </summary>
        private void PresetImageButtonClick(object imagebutton, System.EventArgs e)
        {
            try
            {
                var view = imagebutton as View;

                if (view == this.rightImageButton1)
                {
                    if (this.PresetDialogOne.IsAdded)
                    {
                        return;
                    }

                    this.PresetDialogOne.PresetNumber = 1;
                    this.PresetDialogOne.MaxValue = this.PressureControlMax;
                    this.PresetDialogOne.Units = this.Device.UnitConfig.UnitsConfiguration;
                    this.PresetDialogOne.PresetName = this.Device.Preset1.Name;
                    this.PresetDialogOne.PresetValue = PressureControlFragment.SetPointToStringFromKpa(this.Device.Preset1.SetpointKpa, this.Device.UnitConfig.UnitsConfiguration);

                    this.PresetDialogOne.Show(this.FragmentManager, $"Preset {1}");
                }

                else if (view == this.rightImageButton2)
                {
                    if (this.PresetDialogTwo.IsAdded)
                    {
                        return;
                    }

                    this.PresetDialogTwo.PresetNumber = 2;
                    this.PresetDialogTwo.MaxValue = this.PressureControlMax;
                    this.PresetDialogTwo.Units = this.Device.UnitConfig.UnitsConfiguration;
                    this.PresetDialogTwo.PresetName = this.Device.Preset2.Name;
                    this.PresetDialogTwo.PresetValue = PressureControlFragment.SetPointToStringFromKpa(this.Device.Preset2.SetpointKpa, this.Device.UnitConfig.UnitsConfiguration);

                    this.PresetDialogTwo.Show(this.FragmentManager, $"Preset {2}");
                }

                else if (view == this.rightImageButton3)
                {
                    if (this.PresetDialogThree.IsAdded)
                    {
                        return;
                    }

                    this.PresetDialogThree.PresetNumber = 3;
                    this.PresetDialogThree.MaxValue = this.PressureControlMax;
                    this.PresetDialogThree.Units = this.Device.UnitConfig.UnitsConfiguration;
                    this.PresetDialogThree.PresetName = this.Device.Preset3.Name;
                    this.PresetDialogThree.PresetValue = PressureControlFragment.SetPointToStringFromKpa(this.Device.Preset3.SetpointKpa, this.Device.UnitConfig.UnitsConfiguration);

                    this.PresetDialogThree.Show(this.FragmentManager, $"Preset {3}");
                }
            }
            catch (Exception ex)
            {
                UnexpectedException.LogUnexpectedException(this, ex, "Unexpected Exception");
            }
        }
        /// <summary>
        /// Setting it, even to the same value, redraws all three rows through
        /// UpdatePresetCellManagers; callers therefore set this property rather than the field.
        /// </summary>
        private int SelectedPresetNumber
        {
            get => this.selectedPresetNumber;
            set
            {
                this.selectedPresetNumber = value;
                this.UpdatePresetCellManagers(this.selectedPresetNumber);
            }
        }
        /// <summary>
        /// The selected row gets a dark red background and the label Tap again to apply. The other
        /// rows show the preset name, or PRESET n when no name is available, on the transparent
        /// background. A number of 0 resets all three rows. The labels are computed on the calling
        /// thread and the views are set through RunOnUiThread, because PresetTimeoutTimerElapsed
        /// calls this from a timer thread.
        /// </summary>
        private void UpdatePresetCellManagers(int presetNumber)
        {
            var presetOneText = 1 != presetNumber ? this.Device.Preset1?.Name ?? $"PRESET {1}" : "Tap again to apply";
            var presetTwoText = 2 != presetNumber ? this.Device.Preset2?.Name ?? $"PRESET {2}" : "Tap again to apply";
            var presetThreeText = 3 != presetNumber ? this.Device.Preset3?.Name ?? $"PRESET {3}" : "Tap again to apply";

            this.Activity.RunOnUiThread
            (
                () =>
                {
                    this.presetName1.Text = presetOneText;
                    this.presetName2.Text = presetTwoText;
                    this.presetName3.Text = presetThreeText;

                    this.preset1Layout.Background = 1 == presetNumber ? new ColorDrawable(this.Resources.GetColor(Resource.Color.dark_red)) :
                        this.Transparent;
                    this.preset2Layout.Background = 2 == presetNumber ? new ColorDrawable(this.Resources.GetColor(Resource.Color.dark_red)) :
                        this.Transparent;
                    this.preset3Layout.Background = 3 == presetNumber ? new ColorDrawable(this.Resources.GetColor(Resource.Color.dark_red)) :
                        this.Transparent;
                }
            );
        }
        /// <summary>
        /// Stores the value currently shown in the main box into the given preset, converted to
        /// kPa. Like the other entry points, it does nothing when the text does not parse or lies
        /// outside the unit's min and max.
        /// </summary>
        public async Task PresetAlertDialogPositiveButton(object sender, DialogClickEventArgs e, int presetNumber)
        {
            try
            {
                // Reads the main box when Yes is tapped, not the value quoted in the dialog's
                // message.
                if (decimal.TryParse(this.pressureValue.Text, out var newValue) &&
                    newValue <= this.PressureControlMax && newValue >= this.PressureControlMin)
                {
                    // Each case sets that preset's kPa and then awaits ApplyValue on the same
                    // preset; a presetNumber outside 1 to 3 matches no case and changes nothing.
                    switch (presetNumber)
                    {
                        case 1:
                            this.Device.Preset1.SetpointKpa = ConvertSetPointToKpa(newValue, this.Device.UnitConfig.UnitsConfiguration);
                            await this.Device.Preset1.ApplyValue(false);
                            break;
                        case 2:
                            this.Device.Preset2.SetpointKpa = ConvertSetPointToKpa(newValue, this.Device.UnitConfig.UnitsConfiguration);
                            await this.Device.Preset2.ApplyValue(false);
                            break;
                        case 3:
                            this.Device.Preset3.SetpointKpa = ConvertSetPointToKpa(newValue, this.Device.UnitConfig.UnitsConfiguration);
                            await this.Device.Preset3.ApplyValue(false);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                UnexpectedException.LogUnexpectedException(this, ex, "Unexpected Exception");
            }
        }
        /// <summary>
        /// Two-tap apply. A first tap on a row, or a tap on a different row, only selects that row
        /// and starts the 3 s window. A second tap on the same row within that window copies the
        /// preset's kPa into the setpoint, marks the preset active and writes it. When the window
        /// runs out, PresetTimeoutTimerElapsed clears the selection, and a tap on the base layout
        /// does the same.
        /// </summary>
        public async void PresetClicked(int presetNumber)
        {
            try
            {
                if (this.SelectedPresetNumber == presetNumber)
                {
                    this.SelectedPresetNumber = 0;
                    this.presetHighlightTimer.Stop();

                    // Cancels any pending hand edit, so the edit timer does not fire later and
                    // overwrite the preset just applied with the box's value and ActivePreset 0.
                    this.pressureEditTimer.Stop();
                    this.Device.Setpoint.ActivePreset = (byte)presetNumber;

                    switch (presetNumber)
                    {
                        case 1:
                            this.Device.Setpoint.SetpointKpa = this.Device.Preset1.SetpointKpa;
                            break;
                        case 2:
                            this.Device.Setpoint.SetpointKpa = this.Device.Preset2.SetpointKpa;
                            break;
                        case 3:
                            this.Device.Setpoint.SetpointKpa = this.Device.Preset3.SetpointKpa;
                            break;
                    }

                    await this.Device.Setpoint.Write(false);
                    // Shows the orange icon straight away instead of waiting for a setpoint change
                    // event.
                    this.SetActivePreset(presetNumber);
                }
                else
                {
                    this.SelectedPresetNumber = presetNumber;
                    // Stop then Start restarts the window when another preset was selected.
                    this.presetHighlightTimer.Stop();
                    this.presetHighlightTimer.Start();
                }
            }
            catch (Exception ex)
            {
                UnexpectedException.LogUnexpectedException(this, ex, "Unexpected Exception");
            }
        }

        /// <summary>
        /// Applies a dialog result to one preset, handling the name and the value separately. A
        /// non-blank name is saved even when the value is rejected. The value is typed in display
        /// units; it is converted to kPa and saved only when it parses and lies within min and max.
        /// An invalid value shows a toast. The name and the value are each sent with their own
        /// awaited Apply call, name first.
        /// </summary>
        public async void PresetDialogAccepted(int presetNumber, AlterPresetEventArgs e)
        {
            try
            {
                var presetValue = e.NewPresetValue;

                var doUpdate =
                    decimal.TryParse(presetValue, out var newValue) &&
                    newValue <= this.PressureControlMax && newValue >= this.PressureControlMin;

                if (!doUpdate)
                {
                    Toast.MakeText(this.Context, "Invalid pressure value.", ToastLength.Short).Show();
                }

                switch (presetNumber)
                {
                    case 1:
                        if (!string.IsNullOrWhiteSpace(e.NewPresetName))
                        {
                            this.Device.Preset1.Name = e.NewPresetName;
                            await this.Device.Preset1.ApplyName(false);
                        }
                        if (doUpdate)
                        {
                            this.Device.Preset1.SetpointKpa = PressureControlFragment.ConvertSetPointToKpa(decimal.Parse(e.NewPresetValue), this.Device.UnitConfig.UnitsConfiguration);
                            await this.Device.Preset1.ApplyValue(false);
                        }
                        break;

                    case 2:
                        if (!string.IsNullOrWhiteSpace(e.NewPresetName))
                        {
                            this.Device.Preset2.Name = e.NewPresetName;
                            await this.Device.Preset2.ApplyName(false);
                        }
                        if (doUpdate)
                        {
                            this.Device.Preset2.SetpointKpa = PressureControlFragment.ConvertSetPointToKpa(decimal.Parse(e.NewPresetValue), this.Device.UnitConfig.UnitsConfiguration);
                            await this.Device.Preset2.ApplyValue(false);
                        }
                        break;

                    case 3:
                        if (!string.IsNullOrWhiteSpace(e.NewPresetName))
                        {
                            this.Device.Preset3.Name = e.NewPresetName;
                            await this.Device.Preset3.ApplyName(false);
                        }
                        if (doUpdate)
                        {
                            this.Device.Preset3.SetpointKpa = PressureControlFragment.ConvertSetPointToKpa(decimal.Parse(e.NewPresetValue), this.Device.UnitConfig.UnitsConfiguration);
                            await this.Device.Preset3.ApplyValue(false);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                UnexpectedException.LogUnexpectedException(this, ex, "Unexpected Exception");
            }
        }

        /// <summary>
        /// Fires once, 3 s after the last first tap on a preset row, and drops the selection;
        /// UpdatePresetCellManagers posts the row redraw to the UI thread. A failure inside is
        /// written to the error channel and goes no further.
        /// </summary>
        private void PresetTimeoutTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                try
                {
                    this.presetHighlightTimer.Stop();
                    this.SelectedPresetNumber = 0;
                }
                catch (Exception ex)
                {
                    Output.WriteException(ex, OutputChannel.Error, "");
                }
            }
            catch (Exception ex)
            {
                UnexpectedException.LogUnexpectedException(this, ex, "Unexpected Exception");
            }
        }
        /// <summary>
        /// Marks one row as the device's active preset: that row gets the orange number icon and a
        /// WhiteSmoke tint on its button, and the others get white icons and DarkGray. Any value
        /// other than 1 to 3, such as 0 for a hand-set pressure, makes all three rows inactive.
        /// </summary>
        private void SetActivePreset(int presetNumber)
        {
            var drawableOne = 1 == presetNumber ? this.PresetOneActiveDrawable : this.PresetOneInactiveDrawable;
            var drawableTwo = 2 == presetNumber ? this.PresetTwoActiveDrawable : this.PresetTwoInactiveDrawable;
            var drawableThree = 3 == presetNumber ? this.PresetThreeActiveDrawable : this.PresetThreeInactiveDrawable;

            this.leftImage1.SetImageDrawable(drawableOne);
            this.leftImage2.SetImageDrawable(drawableTwo);
            this.leftImage3.SetImageDrawable(drawableThree);

            this.rightImageButton1.SetColorFilter(1 == presetNumber ? Color.WhiteSmoke : Color.DarkGray);
            this.rightImageButton2.SetColorFilter(2 == presetNumber ? Color.WhiteSmoke : Color.DarkGray);
            this.rightImageButton3.SetColorFilter(3 == presetNumber ? Color.WhiteSmoke : Color.DarkGray);
        }

        /// <summary>
        /// Formats a value that is already in display units: one decimal place for bar and none for
        /// PSI. For example, 7 gives "7.0" in bar and 100.4 gives "100" in PSI.
        /// </summary>
        private static string SetPointToStringFromUnits(decimal pressureValue, PressureUnits units)
        {
            if (units == PressureUnits.Bar)
            {
                return pressureValue.ToString("F1");
            }
            else
            {
                return pressureValue.ToString("F0");
            }
        }

        /// <summary>
        /// Turns a device kPa value into display text. For bar it divides by 100 and keeps one
        /// decimal; for PSI it divides by 6.89476 and keeps none. For example, 345 kPa gives 50.04,
        /// shown as "50" in PSI; in bar it gives 3.45, which Math.Round's default to-even rule
        /// makes "3.4".
        /// </summary>
        private static string SetPointToStringFromKpa(int pressureValue, PressureUnits units)
        {
            if (units == PressureUnits.Bar)
            {
                return Math.Round((decimal)pressureValue / BarConversionDecimal, 1).ToString("F1");
            }
            else
            {
                return Math.Round((decimal)pressureValue / PsiConversionDecimal).ToString("F0");
            }
        }

        /// <summary>
        /// Converts a display value to whole kPa, rounding with Math.Round's default to-even rule.
        /// For example, 50 PSI is 344.738, stored as 345, which shows as 50 again; 3.4 bar is
        /// stored as 340.
        /// </summary>
        private static int ConvertSetPointToKpa(decimal pressureValue, PressureUnits units)
        {
            if (units == PressureUnits.Bar)
            {
                return (int)Math.Round(pressureValue * BarConversionDecimal);
            }
            else
            {
                return (int)Math.Round(pressureValue * PsiConversionDecimal);
            }
        }

        /// <summary>
        /// Same arithmetic as SetPointToStringFromKpa, but returned as a decimal; it is used for
        /// the min and max limits and for the current pressure on the status line.
        /// </summary>
        private static decimal ConvertSetPointFromKpa(int pressureValue, PressureUnits units)
        {
            if (units == PressureUnits.Bar)
            {
                return Math.Round((decimal)pressureValue / BarConversionDecimal, 1);
            }
            else
            {
                return Math.Round((decimal)pressureValue / PsiConversionDecimal);
            }
        }

        /// <summary>
        /// Inflates with attachToRoot false, leaving it to the fragment manager to add the returned
        /// view to the container; FindViews then binds the fields and wires the handlers on the new
        /// view.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Resource.Layout.PressureControlFragment, container, false);

            this.FindViews(view);

            return view;
        }
        /// <summary>
        /// Enables or disables every bound view at once; disabling also puts all preset icons in
        /// the inactive style.
        /// </summary>
        public void SetGuiState(bool isEnabled)
        {
            this.baseLayout.Enabled = isEnabled;
            this.statusTextView.Enabled = isEnabled;

            this.fillerViewVertical1.Enabled = isEnabled;
            this.upButton.Enabled = isEnabled;
            this.fillerViewVertical2.Enabled = isEnabled;

            this.textLinearLayout.Enabled = isEnabled;
            this.fillerViewHorizontal.Enabled = isEnabled;
            this.pressureValue.Enabled = isEnabled;
            this.pressureValueUnitTag.Enabled = isEnabled;

            this.fillerViewVertical3.Enabled = isEnabled;
            this.downButton.Enabled = isEnabled;
            this.fillerViewVertical4.Enabled = isEnabled;

            this.preset1Layout.Enabled = isEnabled;
            this.leftImage1.Enabled = isEnabled;
            this.presetName1.Enabled = isEnabled;
            this.presetValue1.Enabled = isEnabled;
            this.rightImageButton1.Enabled = isEnabled;

            this.preset2Layout.Enabled = isEnabled;
            this.leftImage2.Enabled = isEnabled;
            this.presetName2.Enabled = isEnabled;
            this.presetValue2.Enabled = isEnabled;
            this.rightImageButton2.Enabled = isEnabled;

            this.preset3Layout.Enabled = isEnabled;
            this.leftImage3.Enabled = isEnabled;
            this.presetName3.Enabled = isEnabled;
            this.presetValue3.Enabled = isEnabled;
            this.rightImageButton3.Enabled = isEnabled;

            if (!isEnabled)
            {
                this.SetActivePreset(0);
            }
        }

        /// <summary>
        /// Binds each view field by id and attaches the handlers. It must run before OnResume,
        /// because SetControlsState uses these fields.
        /// </summary>
        private void FindViews(View rootView)
        {
            this.baseLayout = rootView.FindViewById<LinearLayout>(Resource.Id.baseLayout);
            this.statusTextView = rootView.FindViewById<TextView>(Resource.Id.reportStatus);

            this.fillerViewVertical1 = rootView.FindViewById(Resource.Id.fillerViewVertical1);
            this.upButton = rootView.FindViewById<ImageButton>(Resource.Id.upButton);
            this.fillerViewVertical2 = rootView.FindViewById(Resource.Id.fillerViewVertical2);

            this.textLinearLayout = rootView.FindViewById<LinearLayout>(Resource.Id.textLinearLayout);
            this.fillerViewHorizontal = rootView.FindViewById<View>(Resource.Id.fillerViewHorizontal);
            this.pressureValue = rootView.FindViewById<EditText>(Resource.Id.pressureValue);
            this.pressureValueUnitTag = rootView.FindViewById<TextView>(Resource.Id.pressureValueUnitTag);

            this.fillerViewVertical3 = rootView.FindViewById(Resource.Id.fillerViewVertical3);
            this.downButton = rootView.FindViewById<ImageButton>(Resource.Id.downButton);
            this.fillerViewVertical4 = rootView.FindViewById(Resource.Id.fillerViewVertical4);

            this.preset1Layout = rootView.FindViewById<LinearLayout>(Resource.Id.preset1Layout);
            this.leftImage1 = rootView.FindViewById<ImageView>(Resource.Id.leftImage1);
            this.presetName1 = rootView.FindViewById<TextView>(Resource.Id.presetName1);
            this.presetValue1 = rootView.FindViewById<TextView>(Resource.Id.presetValue1);
            this.rightImageButton1 = rootView.FindViewById<ImageButton>(Resource.Id.rightImageButton1);

            this.preset2Layout = rootView.FindViewById<LinearLayout>(Resource.Id.preset2Layout);
            this.leftImage2 = rootView.FindViewById<ImageView>(Resource.Id.leftImage2);
            this.presetName2 = rootView.FindViewById<TextView>(Resource.Id.presetName2);
            this.presetValue2 = rootView.FindViewById<TextView>(Resource.Id.presetValue2);
            this.rightImageButton2 = rootView.FindViewById<ImageButton>(Resource.Id.rightImageButton2);

            this.preset3Layout = rootView.FindViewById<LinearLayout>(Resource.Id.preset3Layout);
            this.leftImage3 = rootView.FindViewById<ImageView>(Resource.Id.leftImage3);
            this.presetName3 = rootView.FindViewById<TextView>(Resource.Id.presetName3);
            this.presetValue3 = rootView.FindViewById<TextView>(Resource.Id.presetValue3);
            this.rightImageButton3 = rootView.FindViewById<ImageButton>(Resource.Id.rightImageButton3);

            this.pressureValue.EditorAction += this.PressureEditTextEditorAction;
            // The filter's limit is the maximum in the units when the views were created.
            // SyncSetpointGui sets it again in the device's current units.
            this.pressureValue.SetFilters(new IInputFilter[] { new InputFilterMax(this.PressureControlMax) });
            this.pressureValue.FocusChange += this.PressureMainEditTextFocusChange;

            this.upButton.SetImageDrawable(this.Resources.GetDrawable(Resource.Drawable.ic_up_arrow_selector));
            this.downButton.SetImageDrawable(this.Resources.GetDrawable(Resource.Drawable.ic_down_arrow_selector));

            // A tap on the empty area clears a pending preset selection.
            this.baseLayout.Click += this.BaseLayout_Click;

            // The callbacks call CallOnClick, which raises the buttons' Click, so presses these
            // handlers report go through the same increment and decrement code as an ordinary tap.
            var upTouchHandler = new TouchOrHoldHandler(800, 300, 150, () => { this.upButton.CallOnClick(); });

            var downTouchHandler = new TouchOrHoldHandler(800, 300, 150, () => { this.downButton.CallOnClick(); });

            this.upButton.SetOnTouchListener(upTouchHandler);
            this.upButton.LongClick += (sender, args) => { };
            this.upButton.Click += this.IncrementPressureNumberPicker;

            this.downButton.SetOnTouchListener(downTouchHandler);
            this.downButton.LongClick += (sender, args) => { };
            this.downButton.Click += this.DecrementPressureNumberPicker;

            // Row taps drive the two-tap apply in PresetClicked, long presses offer to save the
            // main box's value into that preset, and the right-hand buttons open the edit dialog.
            this.preset1Layout.Click += this.PresetLayout_Click;
            this.preset2Layout.Click += this.PresetLayout_Click;
            this.preset3Layout.Click += this.PresetLayout_Click;

            this.preset1Layout.LongClick += this.PresetLayout_LongClick;
            this.preset2Layout.LongClick += this.PresetLayout_LongClick;
            this.preset3Layout.LongClick += this.PresetLayout_LongClick;


            this.rightImageButton1.Click += this.PresetImageButtonClick;
            this.rightImageButton2.Click += this.PresetImageButtonClick;
            this.rightImageButton3.Click += this.PresetImageButtonClick;
        }

        private void BaseLayout_Click(object sender, EventArgs e)
        {
            this.SelectedPresetNumber = 0;
        }

        /// <summary>
        /// Maps the clicked row to 1, 2 or 3; any other sender gives 0.
        /// </summary>
        private void PresetLayout_Click(object sender, System.EventArgs e)
        {
            var number = sender == this.preset1Layout ? 1 : sender == this.preset2Layout ? 2 : sender == this.preset3Layout ? 3 : 0;
            this.PresetClicked(number);
        }

        /// <summary>
        /// Asks for confirmation before saving the main box's value into the long-pressed preset.
        /// The message quotes the preset name and the box text as they are when the dialog opens.
        /// Yes passes the row number to PresetAlertDialogPositiveButton, which parses the box again
        /// and saves only a value within min and max. Cancel does nothing.
        /// </summary>
        private void PresetLayout_LongClick(object sender, System.EventArgs e)
        {
            var presetName = sender == this.preset1Layout ? this.Device.Preset1.Name :
                sender == this.preset2Layout ? this.Device.Preset2.Name :
                sender == this.preset3Layout ? this.Device.Preset3.Name : "";

            var number = sender == this.preset1Layout ? 1 : sender == this.preset2Layout ? 2 : sender == this.preset3Layout ? 3 : 0;

            var alert = new Android.Support.V7.App.AlertDialog.Builder(this.Activity);

            alert.SetTitle("Adjust Preset");
            alert.SetMessage($"Set the value of {presetName} to {this.pressureValue.Text}?");

            alert.SetNegativeButton
            (
                Resource.String.cancel,
                (sender2, e2) =>
                {
                }
            );

            alert.SetPositiveButton
            (
                Resource.String.yes,
                async (sender2, e2) =>
                {
                    await this.PresetAlertDialogPositiveButton(sender2, e2, number);
                }
            );

            alert.Create().Show();
        }
    }
}
