using System;
using System.Diagnostics;
using System.Threading.Tasks;
using FenvoVex.Logging;
using FenvoVex.Threading;


namespace FenvoVex.IO.BLE
{
	public class BleDeviceStateManager
	{
		private IBleDevice device;

		/// <summary>
		/// The no-op defaults let every hook be called without a null check.
		/// </summary>
		public Action NullifyCharacteristics { get; set; } = () => { };
		public Action<IBleDevice> SetupCharacteristics { get; set; } = (bleDevice) => { };

		public Func<Task> DisableGui { get; set; } = () => Task.FromResult(false);
		public Func<Task> EnableGui { get; set; } = () => Task.FromResult(false);

		public Func<Task> SynchronizeFromDevice { get; set; } = () => Task.FromResult(true);
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Func<Task> synchronizeToDevice = () => Task.FromResult(false);


		public BleDeviceStateManager(DeviceController controller = null)
		{
			DeviceController = controller ?? DeviceController.Instance; ;
		}


		DeviceController DeviceController { get; }
		UpdateLoop DeviceUpdateLoop { get; set; }
		protected bool GuiEnabled { get; private set; }

		public bool Synchronized { get; private set; }

		public void RequestUpdate() => DeviceUpdateLoop?.RequestUpdate();

		IBleDevice Device
		{
			get
			{
				return device;
			}

			set
			{
				// Assigning the same device again keeps its characteristics as they are.
				if (device == value)
					return;

				if (device != null)
				{
					NullifyCharacteristics();
					// Clearing first means a throwing SetupCharacteristics leaves no stale device
					// behind.
					device = null;
				}

				if (value != null)
				{
					SetupCharacteristics(value);
				}

				device = value;
			}
		}

		public Func<Task> SynchronizeToDevice => synchronizeToDevice;


		async Task UpdateDeviceState()
		{
			if (DeviceController.ControllerState != DeviceController.State.Ready)
			{
				// without a ready device... nothing can be synced
				//
				if (GuiEnabled)
				{
					await DisableGui();
					GuiEnabled = false;
				}

				Synchronized = false;
				Device = null;

				return;
			}

			// check if the device has changed.. if so disable gui updates, disable characteristic notifications, clear state
			if (Device != DeviceController.Device)
			{
				Device = DeviceController.Device;

				if (GuiEnabled)
				{
					await DisableGui();

					GuiEnabled = false;
				}

				Synchronized = false;
			}

			if (!Synchronized)
			{
				// first collect everything from the device...
				//
				try
				{
					// perform actual synchronization from device
					//
					await SynchronizeFromDevice();

					Synchronized = true;
				}
				catch (Exception e)
				{
					// The exception is only logged, so the loop keeps running and Synchronized
					// stays false.
					Output.WriteException(e, OutputChannel.Warning, "");
				}

				if (!Synchronized)
				{
					// try again later ... device is being used by something else, maybe someone was pairing right during exactly the instant we were syncing, quite
					// unlikely but one never knows...
					//
					Device = null;
				}
				else
				{
					if (!GuiEnabled)
					{
						await EnableGui();
						GuiEnabled = true;
						// Asks for another pass at once, so pending changes go out without waiting
						// for the next interval.
						RequestUpdate();
					}
				}
			}
			else
			{
				// and then .. process the set queue, and remove operations once they are successfully set
				//
				await SynchronizeToDevice();
			}
		}

		public void Initialize()
		{
			Synchronized = false;
			// The loop exists before the handler is attached, so a state change can already
			// request a pass.
			DeviceUpdateLoop = new UpdateLoop(UpdateDeviceState, 5000);

			DeviceUpdateLoop.Start();
			DeviceController.StateChanged += InstanceOnStateChanged;
			DeviceUpdateLoop.RequestUpdate();
		}

		void InstanceOnStateChanged(IBleDevice bleDevice, DeviceController.State state)
		{
			DeviceUpdateLoop?.RequestUpdate();
		}
	}
}
