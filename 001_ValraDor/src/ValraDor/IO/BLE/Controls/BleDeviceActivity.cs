/*
 * Base Activity that keeps a subclass's GUI in step with the shared device controller. Initialize
 * starts an UpdateLoop around UpdateGui and hooks the controller's state changes, each of which
 * requests an extra pass. Destroy disposes the loop, unhooks and clears the device. While the
 * controller is not connected, each pass disables the GUI; once it is connected, a pass adopts a
 * new device, reads from it once, and writes to it on later passes. Subclasses supply the hooks
 * for characteristics, GUI state and the two sync directions.
 */
using System.Diagnostics;
using FenvoVex.IO.BLE;
using FenvoVex.Platforms;
using FenvoVex.Threading;

namespace ValraDor.IO.BLE.Controls
{
    public abstract class BleDeviceActivity : Android.App.Activity
    {
        private FenvoVex.IO.BLE.IBleDevice device;

        protected abstract void NullifyCharacteristics();

        protected abstract void SetupCharacteristics(IBleDevice device);

        protected abstract void DisableGui();

        protected abstract void EnableGui();

        protected abstract System.Threading.Tasks.Task SynchronizeFromDevice();

        protected abstract System.Threading.Tasks.Task SynchronizeToDevice();

        /// <summary>
        /// Created in Initialize, so RequestGuiUpdate must not be called before Initialize.
        /// </summary>
        private UpdateLoop GuiUpdate { get; set; }

        protected bool GuiEnabled { get; private set; }
        protected bool Synchronized { get; private set; }

        protected string DeviceName => Device?.Name ?? string.Empty;

        protected bool IsReady
        {
            get
            {
                return Device != null && Device.IsConnected && Device.ServicesDiscovered;
            }
        }

        protected void RequestGuiUpdate()
        {
            GuiUpdate.RequestUpdate();
        }

        private IBleDevice Device
        {
            get
            {
                return device;
            }
            set
            {
                // The hooks run only on a real change; the field is assigned after them, so during
                // SetupCharacteristics DeviceName and IsReady still reflect the previous device.
                if (device != value)
                {
                    if (value == null)
                    {
                        NullifyCharacteristics();
                    }
                    else
                    {
                        SetupCharacteristics(value);
                    }
                }

                device = value;
            }
        }

        private async System.Threading.Tasks.Task UpdateGui()
        {
            if (DeviceController.Instance.ControllerState != DeviceController.State.Connected)
            {
                if (GuiEnabled)
                {
                    DisableGui();
                    GuiEnabled = false;
                }

                // Clearing this forces a fresh read from the device once the controller
                // reconnects.
                Synchronized = false;

                return;
            }

            if (Device != DeviceController.Instance.Device)
            {
                Device = DeviceController.Instance.Device;
                // A different device must be read before anything is written to it.
                Synchronized = false;
            }

            if (!GuiEnabled)
            {
                EnableGui();
                GuiEnabled = true;
            }

            if (!Synchronized)
            {
                // The flag is set once the read finishes, so later passes push GUI state to the
                // device instead.
                await SynchronizeFromDevice();
                Synchronized = true;
            }
            else
            {
                await SynchronizeToDevice();
            }
        }

        public void Initialize()
        {
            Synchronized = false;
            GuiUpdate = new UpdateLoop(UpdateGui, 5000);
            GuiUpdate.Start();
            DeviceController.Instance.StateChanged += InstanceOnStateChanged;
            GuiUpdate.RequestUpdate();
        }

        public void Destroy()
        {
            GuiUpdate.Dispose();
            DeviceController.Instance.StateChanged -= InstanceOnStateChanged;
            // Setting null runs NullifyCharacteristics if a device was held.
            Device = null;
        }

        private void InstanceOnStateChanged(IBleDevice bleDevice, DeviceController.State state)
        {
            GuiUpdate.RequestUpdate();
        }
    }
}
