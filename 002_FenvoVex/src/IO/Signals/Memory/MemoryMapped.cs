/*
 * Base for scalar signals stored at an address in a memory image. Subclasses convert between the
 * typed value and raw bytes through GetBytes and Update, and Write uses GetBytes to copy Size
 * bytes back to Address. The status setters raise PropertyChanged only when the stored value
 * actually changes, so an Update that sets IsSynced to true when it is already true fires no event
 * for it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using FenvoVex.BinaryData;
using FenvoVex.Data;

namespace FenvoVex.IO.Signals.Memory
{
	public abstract class MemoryMapped : IScalar
	{
		#region Private Properties
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name, description;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string format, units;

		private bool isSynced;

		private DateTime lastUpdate;
		#endregion

		#region Public Properties

		/// <summary>
		/// Must return at least Size bytes for the given encoding, because Write copies exactly
		/// Size bytes starting at offset 0.
		/// </summary>
		public abstract byte[] GetBytes(BinaryEncoding encoding);

		/// <summary>
		/// The subclasses here read Size bytes at Address, decode them, stamp LastUpdate and then
		/// mark the signal synced.
		/// </summary>
		public abstract void Update(IMemory memory);

		public string Name { get { return name; } set { name = value; } }

		public string Description { set { description = value; } }

		public bool IsWritable { get; set; }

		public bool IsSynced
		{
			get { return isSynced; }
			set
			{
				if (isSynced != value)
				{
					isSynced = value;
					OnPropertyChanged();
				}
			}
		}

		public bool IsVolatile { get; set; }

		protected DateTime LastUpdate
		{
			set
			{
				if (lastUpdate != value)
				{
					lastUpdate = value;
					OnPropertyChanged();
				}
			}
		}

		public UInt32 Address { get; set; }

		public Int32 Size { get; set; }

		public Int32 AddressExtension { get; set; }

		public void Write(IMemory memory)
		{
			// Uses the memory's own encoding, so the byte order matches what Update decodes.
			memory.Write(Address, GetBytes(memory.Encoding), 0, this.Size);
		}

		public string Format { set { format = value; } }

		public string Units { set { units = value; } }
		#endregion

		#region Events
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName supplies the calling property's name, so setters can call this with no
		/// argument.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
		{
			if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
