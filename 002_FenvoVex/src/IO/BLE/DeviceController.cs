using System;
using System.Linq;
using System.Threading.Tasks;
using FenvoVex.Logging;
using FenvoVex.Platforms;
using FenvoVex.Threading;

namespace FenvoVex.IO.BLE
{
	/// <summary>
	/// Keeps the link to the device whose Identifier is RequestedIdentifier: finds it among the
	/// devices of Platform.Manager.Ble, connects, discovers its services and reconnects when the link
	/// drops. Changing RequestedIdentifier, or setting it to null, drops the current link.
	/// </summary>
	public class DeviceController
	{
		/// <summary>
		/// Ready and Connected are one state: the device is connected and its services discovered.
		/// </summary>
		public enum State
		{
			Disconnected,
			Connecting,
			Ready,
			Connected = Ready,
		}

		private string requestedIdentifier;

		public DeviceController()
		{
			this.ConnectionLoop = new UpdateLoop(this.Update, 5000);
			this.ConnectionLoop.Start();
		}

		/// <summary>
		/// The application's shared controller.
		/// </summary>
		public static DeviceController Instance { get; set; }

		public event Action<IBleDevice, State> StateChanged;

		public State ControllerState { get; private set; }

		/// <summary>
		/// The connected device, or null while no device is ready.
		/// </summary>
		public IBleDevice Device { get; private set; }

		public string RequestedIdentifier
		{
			get { return this.requestedIdentifier; }
			set
			{
				if (this.requestedIdentifier != value)
				{
					this.requestedIdentifier = value;
					this.ConnectionLoop.RequestUpdate();
				}
			}
		}

		private UpdateLoop ConnectionLoop { get; }

		private async Task Update()
		{
			var device = this.Device;
			if (device != null && (device.Identifier != this.RequestedIdentifier || !device.IsConnected))
			{
				this.SetState(null, State.Disconnected);
				device.StateChanged -= this.Device_StateChanged;
				await device.Disconnect();
			}

			var identifier = this.RequestedIdentifier;
			if (this.Device != null || identifier == null)
				return;

			device = Platform.Manager?.Ble?.Devices.FirstOrDefault(o => o?.Identifier == identifier);
			if (device == null)
				return;

			this.SetState(null, State.Connecting);
			try
			{
				await device.Connect();
				await device.DiscoverServices();
			}
			catch (Exception e)
			{
				Output.WriteException(e, OutputChannel.Warning, $"Unable to connect to {identifier}.");
				await device.Disconnect();
				this.SetState(null, State.Disconnected);
				return;
			}

			device.StateChanged += this.Device_StateChanged;
			this.SetState(device, State.Ready);
			// The identifier may have changed while connecting; the next pass drops this link then.
			this.ConnectionLoop.RequestUpdate();
		}

		private void SetState(IBleDevice device, State state)
		{
			if (this.Device == device && this.ControllerState == state)
				return;

			this.Device = device;
			this.ControllerState = state;
			this.StateChanged?.Invoke(device, state);
		}

		private void Device_StateChanged(IBleDevice device)
		{
			if (!device.IsConnected)
				this.ConnectionLoop.RequestUpdate();
		}
	}
}
