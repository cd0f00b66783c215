namespace FenvoVex.IO.BLE
{
	using System;
	using System.Linq;

	public static class BleManagerExtentions
	{
		/// <summary>
		/// Looks for a known device: the one whose Identifier is savedIdentifier when that is given,
		/// otherwise the first bonded device whose name contains one of nameFilters (all names when
		/// null or empty) and none of invalidNameFilters, ignoring case. A null manager finds none.
		/// </summary>
		public static bool TryAutoDetectDevice(this IBleManager manager, string savedIdentifier, out IBleDevice device, string[] nameFilters, string[] invalidNameFilters)
		{
			device = null;
			if (manager == null)
				return false;

			var devices = manager.Devices.Where(o => o != null).ToList();
			if (savedIdentifier != null)
			{
				device = devices.FirstOrDefault(o => o.Identifier == savedIdentifier);
			}
			else
			{
				device = devices.FirstOrDefault(o => o.IsBonded &&
					(nameFilters == null || nameFilters.Length == 0 || nameFilters.Any(f => Contains(o.Name, f))) &&
					(invalidNameFilters == null || !invalidNameFilters.Any(f => Contains(o.Name, f))));
			}

			return device != null;
		}

		/// <summary>
		/// Tells whether Bluetooth can be used now.
		/// </summary>
		public static bool CheckPermissions(this IBleManager manager)
		{
			return manager.BluetoothEnabled;
		}

		/// <summary>
		/// Calls action for each device known now; devices found meanwhile are not included.
		/// </summary>
		public static void ForEachDevice(this IBleManager manager, Action<IBleDevice> action)
		{
			foreach (var device in manager.Devices.Where(o => o != null).ToList())
				action(device);
		}

		private static bool Contains(string name, string filter)
		{
			return name != null && name.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0;
		}
	}
}
