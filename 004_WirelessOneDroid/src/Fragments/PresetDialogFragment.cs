/*
 * A dialog for editing a preset's name and value. The caller sets MaxValue, Units, PresetName and
 * PresetValue before the dialog is created. OnCreateDialog finds the two fields, sets their input
 * filters and the value hint, and fills them. OK raises OnAccepted with both fields' text; Cancel
 * only closes the dialog.
 */
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Widget;
using FenvoVex.Logging;
using ValraDor.Controls.ControlHelpers;
using WirelessOneDroid.Events;
using WirelessOnePortable;
using Android.App;
using Android.Content;
using Android.Support.Design.Widget;
using Android.Text;
using Android.Views;

namespace WirelessOneDroid.Fragments
{

  public class PresetDialogFragment : Android.Support.V4.App.DialogFragment
  {
    private EditText presetNameEditText;
    private EditText presetValueEditText;

    public int PresetNumber { get; set; }
    public decimal MaxValue { get; set; }
    public WirelessOneEnums.PressureUnits Units { get; set; }

    public string PresetName { get; set; }
    public string PresetValue { get; set; }

    /// <summary>
    /// Reads and writes the field directly, so it is valid only after OnCreateDialog has found the
    /// views.
    /// </summary>
    private string PresetDialogName
    {
      get
      {
        return presetNameEditText.Text;
      }
      set
      {
        presetNameEditText.Text = value;
      }
    }

    private string PresetDialogValue
    {
      get
      {
        return presetValueEditText.Text;
      }
      set
      {
        presetValueEditText.Text = value;
      }
    }

    public override Dialog OnCreateDialog(Bundle savedInstanceState)
    {
      AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
      View view = Activity.LayoutInflater.Inflate(Resource.Layout.fragment_preset_dialog, null);

      try
      {
        presetNameEditText = view.FindViewById<EditText>(Resource.Id.presetNameEditText);
        // The name is passed through InputFilterAscii and capped at 20 characters.
        presetNameEditText.SetFilters(new IInputFilter[]
        {
          new InputFilterAscii(),
          new InputFilterLengthFilter(20)
        });

        presetValueEditText = view.FindViewById<EditText>(Resource.Id.presetValueEditText);

        TextInputLayout textInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.preset_value_label);
        // Psi gets the psi prompt; any other unit gets the bar prompt.
        textInputLayout.Hint = Units == WirelessOneEnums.PressureUnits.Psi ? GetString(Resource.String.presetValuePsiPrompt) : GetString(Resource.String.presetValueBarPrompt);
        // The value is limited to 3 characters and passed through InputFilterMax with MaxValue.
        // For example, "250" fits the length limit, but a fourth digit cannot be typed.
        presetValueEditText.SetFilters(new IInputFilter[]
        {
          new InputFilterMax(MaxValue),
          new InputFilterLengthFilter(3)
        });

        // Any failure in this block is logged, and the dialog is still built, possibly with some
        // fields unset.
        PresetDialogName = PresetName;
        PresetDialogValue = PresetValue;
      }
      catch (Exception ex)
      {
        Output.WriteException(ex);
      }

      builder.SetView(view);
      builder.SetPositiveButton(Resource.String.buttonTextOk, OnDialogPositiveClick);
      builder.SetNegativeButton(Resource.String.buttonTextCancel, OnDialogNegativeClick);
      return builder.Create();
    }

    public delegate void AcceptedHandler(object sender, AlterPresetEventArgs e);

    public event AcceptedHandler OnAccepted;

    private void OnDialogPositiveClick(object sender, EventArgs e)
    {
      try
      {
        // Both values are passed on as raw text; any parsing is left to subscribers.
        AlterPresetEventArgs alterPresetEventArgs = new AlterPresetEventArgs(PresetDialogName, PresetDialogValue);
        OnAccepted?.Invoke(this, alterPresetEventArgs);
      }
      catch (Exception ex)
      {
        Output.WriteException(ex);
      }
    }

    private static void OnDialogNegativeClick(object sender, EventArgs e)
    {
    }
  }
}
