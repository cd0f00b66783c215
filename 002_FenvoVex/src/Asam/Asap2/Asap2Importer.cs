/*
 * Turns a parsed ASAP2 document into signal objects, each paired with the memory-mapped ECU
 * locations that back it. GetSignals requires exactly one module, then walks that module's VALUE
 * and CURVE characteristics and after them its measurements, yielding each result lazily. Scalar
 * entries map to one memory element; characteristics are writable unless a ReadOnly entry is
 * present, while measurements are never writable and are marked volatile. A curve is laid out as a
 * one-byte point count, then the axis points, then the function values. GetAxis returns its
 * element size so that GetCurveValueAxis can compute where the values begin. Unsupported scalar
 * data types yield null and are skipped, but unsupported curve types throw.
 */
namespace FenvoVex.Asam.Asap2
{
	using FenvoVex.IO.Signals;
	using FenvoVex.IO.Signals.Memory;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Linq;

	/// <summary>
	/// Imports ASAP2 files
	/// </summary>
	public static class Asap2Importer
	{
		/// <summary>
		/// Gets a list of signals from a given ASAP2 document
		/// </summary>
		/// <param name="document">Document to get signals from</param>
		/// <returns>List of signals with their MemoryMapped ECU counterparts</returns>
		public static IEnumerable<Tuple<ISignal, MemoryMapped[]>> GetSignals(Asap2Document document)
		{
			// Because the method is an iterator, this check only runs when enumeration starts, not
			// when GetSignals is called. After it passes, only module index 0 is read.
			if (document.Project.Modules.Count != 1)
			{
				throw new InvalidOperationException("Module count must be 1.");
			}

			// Add characteristics to the signal repo
			foreach (var characteristic in document.Project.Modules[0].Characteristics)
			{
				// A null result means the data type was not supported, and nothing is yielded for
				// this characteristic.
				Tuple<ISignal, MemoryMapped[]> signal = null;

				// Characteristic types other than VALUE and CURVE match no case and are skipped
				// without notice.
				switch (characteristic.Type)
				{
					case CharacteristicTypeEnumeration.VALUE:
						signal = GetValueSignal(characteristic);
						if (signal != null)
						{
							yield return signal;
						}
						break;

					// GetCurveSignal never returns null. Instead it throws ArgumentException for
					// unsupported axis or value types, which ends the enumeration partway through;
					// items yielded before that point have already reached the caller.
					case CharacteristicTypeEnumeration.CURVE:
						signal = GetCurveSignal(characteristic);
						if (signal != null)
						{
							yield return signal;
						}
						break;
				}
			}

			// Add measurements to the signal repo
			foreach (var measurement in document.Project.Modules[0].Measurements)
			{
				// Measurements are yielded only after every characteristic, so callers see all
				// characteristics first, then all measurements. The overload is chosen by the
				// argument type, so this calls the read-only variant.
				var signal = GetValueSignal(measurement);
				if (signal != null)
				{
					yield return signal;
				}
			}

			yield break;
		}

		#region Read/Write signals

		/// <summary>
		/// Gets the value signal corresponding to an ASAP2 characteristic
		/// </summary>
		/// <param name="characteristic">Characteristic parameter</param>
		/// <returns>Value signal corresponding to this characteristic</returns>
		private static Tuple<ISignal, MemoryMapped[]> GetValueSignal(Characteristic characteristic)
		{
			// Every case that breaks assigns both mm and iSignal, and the default returns early,
			// so the final return always has both values set.
			MemoryMapped[] mm; ISignal iSignal;
			// The switch keys on the record layout's function-value data type, which is reached
			// through Deposit. Deposit, Conversion and Conversion.Coefficients must all be
			// non-null, or a NullReferenceException is thrown here or when the conversion fields
			// are read below.
			switch (characteristic.Deposit.FunctionValues.DataType)
			{
				case DataTypeEnumeration.FLOAT32_IEEE:
					mm = new MemoryMapped[]
					{
						new MemoryMappedFloat()
						{
							// The element is 4 bytes wide. It is writable only when the
							// characteristic carries no ReadOnly entry, and it is not volatile,
							// unlike measurements. The address is cast to uint, and the address
							// extension falls back to 0 when absent. A missing format becomes an
							// empty string rather than null.
							Size = 4,
							IsWritable = characteristic.ReadOnly == null,
							IsVolatile = false,
							Name = characteristic.Name,
							Address = (uint)characteristic.Address,
							AddressExtension = characteristic.EcuAddressExtension?.Extension ?? 0,
							Format = (characteristic.Format?.FormatString != null) ? characteristic.Format.FormatString : string.Empty,
							Description = characteristic.LongIdentifier,
							Units = characteristic.Conversion.Unit
						}
					};

					// The signal wraps the same MemoryMappedFloat instance that is stored in
					// mm[0], so the returned signal and array share that object. The limits are
					// cast to double. Only coefficients B and C are passed on, as Scale and
					// Offset; A, D, E and F are not read.
					iSignal = new ScaledFloatSignal((MemoryMappedFloat)mm[0])
					{
						MinimumValue = (double)characteristic.LowerLimit,
						MaximumValue = (double)characteristic.UpperLimit,
						Offset = characteristic.Conversion.Coefficients.C,
						Scale = characteristic.Conversion.Coefficients.B
					};
					break;

				// The integer cases differ only in byte width and signedness. UBYTE, UWORD and
				// ULONG map to MemoryMappedUInteger with sizes 1, 2 and 4. SBYTE, SWORD and SLONG
				// map to MemoryMappedInteger with the same sizes.
				case DataTypeEnumeration.UBYTE:
					mm = new MemoryMapped[]
					{
						new MemoryMappedUInteger()
						{
							Size = 1,
							IsWritable = characteristic.ReadOnly == null,
							IsVolatile = false,
							Name = characteristic.Name,
							Address = (uint)characteristic.Address,
							AddressExtension = characteristic.EcuAddressExtension?.Extension ?? 0,
							Format = (characteristic.Format?.FormatString != null) ? characteristic.Format.FormatString : string.Empty,
							Description = characteristic.LongIdentifier,
							Units = characteristic.Conversion.Unit
						}
					};

					// ScaledIntegerSignal is built from both unsigned and signed elements. Here
					// the limits are assigned without the double cast used in the float case.
					iSignal = new ScaledIntegerSignal((MemoryMappedUInteger)mm[0])
					{
						MinimumValue = characteristic.LowerLimit,
						MaximumValue = characteristic.UpperLimit,
						Offset = characteristic.Conversion.Coefficients.C,
						Scale = characteristic.Conversion.Coefficients.B
					};
					break;

				// Two-byte unsigned element; the remaining fields are filled exactly as in the
				// UBYTE case.
				case DataTypeEnumeration.UWORD:
					mm = new MemoryMapped[]
					{
						new MemoryMappedUInteger()
						{
							Size = 2,
							IsWritable = characteristic.ReadOnly == null,
							IsVolatile = false,
							Name = characteristic.Name,
							Address = (uint)characteristic.Address,
							AddressExtension = characteristic.EcuAddressExtension?.Extension ?? 0,
							Format = (characteristic.Format?.FormatString != null) ? characteristic.Format.FormatString : string.Empty,
							Description = characteristic.LongIdentifier,
							Units = characteristic.Conversion.Unit
						}
					};

					iSignal = new ScaledIntegerSignal((MemoryMappedUInteger)mm[0])
					{
						MinimumValue = characteristic.LowerLimit,
						MaximumValue = characteristic.UpperLimit,
						Offset = characteristic.Conversion.Coefficients.C,
						Scale = characteristic.Conversion.Coefficients.B
					};
					break;

				// Four-byte unsigned element.
				case DataTypeEnumeration.ULONG:
					mm = new MemoryMapped[]
					{
						new MemoryMappedUInteger()
						{
							Size = 4,
							IsWritable = characteristic.ReadOnly == null,
							IsVolatile = false,
							Name = characteristic.Name,
							Address = (uint)characteristic.Address,
							AddressExtension = characteristic.EcuAddressExtension?.Extension ?? 0,
							Format = (characteristic.Format?.FormatString != null) ? characteristic.Format.FormatString : string.Empty,
							Description = characteristic.LongIdentifier,
							Units = characteristic.Conversion.Unit
						}
					};

					iSignal = new ScaledIntegerSignal((MemoryMappedUInteger)mm[0])
					{
						MinimumValue = characteristic.LowerLimit,
						MaximumValue = characteristic.UpperLimit,
						Offset = characteristic.Conversion.Coefficients.C,
						Scale = characteristic.Conversion.Coefficients.B
					};
					break;

				// One-byte signed element, which is why MemoryMappedInteger is used instead of
				// MemoryMappedUInteger.
				case DataTypeEnumeration.SBYTE:
					mm = new MemoryMapped[]
					{
						new MemoryMappedInteger()
						{
							Size = 1,
							IsWritable = characteristic.ReadOnly == null,
							IsVolatile = false,
							Name = characteristic.Name,
							Address = (uint)characteristic.Address,
							AddressExtension = characteristic.EcuAddressExtension?.Extension ?? 0,
							Format = (characteristic.Format?.FormatString != null) ? characteristic.Format.FormatString : string.Empty,
							Description = characteristic.LongIdentifier,
							Units = characteristic.Conversion.Unit
						}
					};

					iSignal = new ScaledIntegerSignal((MemoryMappedInteger)mm[0])
					{
						MinimumValue = characteristic.LowerLimit,
						MaximumValue = characteristic.UpperLimit,
						Offset = characteristic.Conversion.Coefficients.C,
						Scale = characteristic.Conversion.Coefficients.B
					};
					break;

				// Two-byte signed element.
				case DataTypeEnumeration.SWORD:
					mm = new MemoryMapped[]
					{
						new MemoryMappedInteger()
						{
							Size = 2,
							IsWritable = characteristic.ReadOnly == null,
							IsVolatile = false,
							Name = characteristic.Name,
							Address = (uint)characteristic.Address,
							AddressExtension = characteristic.EcuAddressExtension?.Extension ?? 0,
							Format = (characteristic.Format?.FormatString != null) ? characteristic.Format.FormatString : string.Empty,
							Description = characteristic.LongIdentifier,
							Units = characteristic.Conversion.Unit
						}
					};

					iSignal = new ScaledIntegerSignal((MemoryMappedInteger)mm[0])
					{
						MinimumValue = characteristic.LowerLimit,
						MaximumValue = characteristic.UpperLimit,
						Offset = characteristic.Conversion.Coefficients.C,
						Scale = characteristic.Conversion.Coefficients.B
					};
					break;

				// Four-byte signed element.
				case DataTypeEnumeration.SLONG:
					mm = new MemoryMapped[]
					{
						new MemoryMappedInteger()
						{
							Size = 4,
							IsWritable = characteristic.ReadOnly == null,
							IsVolatile = false,
							Name = characteristic.Name,
							Address = (uint)characteristic.Address,
							AddressExtension = characteristic.EcuAddressExtension?.Extension ?? 0,
							Format = (characteristic.Format?.FormatString != null) ? characteristic.Format.FormatString : string.Empty,
							Description = characteristic.LongIdentifier,
							Units = characteristic.Conversion.Unit
						}
					};

					iSignal = new ScaledIntegerSignal((MemoryMappedInteger)mm[0])
					{
						MinimumValue = characteristic.LowerLimit,
						MaximumValue = characteristic.UpperLimit,
						Offset = characteristic.Conversion.Coefficients.C,
						Scale = characteristic.Conversion.Coefficients.B
					};
					break;

				// Any data type outside these seven returns null, and GetSignals then skips the
				// characteristic.
				default:
					return null;
			}

			// Item1 is the scalar signal and Item2 is a one-element array holding its memory
			// location.
			return new Tuple<ISignal, MemoryMapped[]>(iSignal, mm);
		}

		#endregion Read/Write signals

		#region Read-only signals

		/// <summary>
		/// Gets the value signal corresponding to an ASAP2 measurement
		/// </summary>
		/// <param name="measurement">Measurement parameter</param>
		/// <returns>Value signal corresponding to this measurement</returns>
		private static Tuple<ISignal, MemoryMapped[]> GetValueSignal(Measurement measurement)
		{
			// The same mapping as the characteristic overload, except for three differences: the
			// data type is read directly from the measurement, the address comes from EcuAddress,
			// and every element is read-only and volatile.
			MemoryMapped[] mm; ISignal iSignal;

			// EcuAddress, Conversion and Conversion.Coefficients are dereferenced without null
			// checks. A measurement lacking any of them throws instead of being skipped.
			switch (measurement.DataType)
			{
				case DataTypeEnumeration.FLOAT32_IEEE:
					mm = new MemoryMapped[]
					{
						new MemoryMappedFloat()
						{
							// IsWritable is fixed to false regardless of any ReadOnly entry, and
							// IsVolatile is true, unlike characteristics.
							Size = 4,
							IsWritable = false,
							IsVolatile = true,
							Name = measurement.Name,
							Address = (uint)measurement.EcuAddress.Address,
							AddressExtension = measurement.EcuAddressExtension?.Extension ?? 0,
							Format = (measurement.Format?.FormatString != null) ? measurement.Format.FormatString : string.Empty,
							Description = measurement.LongIdentifier,
							Units = measurement.Conversion.Unit
						}
					};

					// As in the characteristic case, only coefficients C and B feed Offset and
					// Scale, and the limits are cast to double for the float signal.
					iSignal = new ScaledFloatSignal((MemoryMappedFloat)mm[0])
					{
						MinimumValue = (double)measurement.LowerLimit,
						MaximumValue = (double)measurement.UpperLimit,
						Offset = measurement.Conversion.Coefficients.C,
						Scale = measurement.Conversion.Coefficients.B
					};
					break;

				// One-byte unsigned measurement; the remaining cases vary only in Size and
				// signedness.
				case DataTypeEnumeration.UBYTE:
					mm = new MemoryMapped[]
					{
						new MemoryMappedUInteger()
						{
							Size = 1,
							IsWritable = false,
							IsVolatile = true,                            
							Name = measurement.Name,
							Address = (uint)measurement.EcuAddress.Address,
							AddressExtension = measurement.EcuAddressExtension?.Extension ?? 0,
							Format = (measurement.Format?.FormatString != null) ? measurement.Format.FormatString : string.Empty,
							Description = measurement.LongIdentifier,
							Units = measurement.Conversion.Unit
						}
					};

					iSignal = new ScaledIntegerSignal((MemoryMappedUInteger)mm[0])
					{
						MinimumValue = measurement.LowerLimit,
						MaximumValue = measurement.UpperLimit,
						Offset = measurement.Conversion.Coefficients.C,
						Scale = measurement.Conversion.Coefficients.B
					};
					break;

				// Two-byte unsigned measurement.
				case DataTypeEnumeration.UWORD:
					mm = new MemoryMapped[]
					{
						new MemoryMappedUInteger()
						{
							Size = 2,
							IsWritable = false,
							IsVolatile = true,
							Name = measurement.Name,
							Address = (uint)measurement.EcuAddress.Address,
							AddressExtension = measurement.EcuAddressExtension?.Extension ?? 0,
							Format = (measurement.Format?.FormatString != null) ? measurement.Format.FormatString : string.Empty,
							Description = measurement.LongIdentifier,
							Units = measurement.Conversion.Unit
						}
					};

					iSignal = new ScaledIntegerSignal((MemoryMappedUInteger)mm[0])
					{
						MinimumValue = measurement.LowerLimit,
						MaximumValue = measurement.UpperLimit,
						Offset = measurement.Conversion.Coefficients.C,
						Scale = measurement.Conversion.Coefficients.B
					};
					break;

				// Four-byte unsigned measurement.
				case DataTypeEnumeration.ULONG:
					mm = new MemoryMapped[]
					{
						new MemoryMappedUInteger()
						{
							Size = 4,
							IsWritable = false,
							IsVolatile = true,
							Name = measurement.Name,
							Address = (uint)measurement.EcuAddress.Address,
							AddressExtension = measurement.EcuAddressExtension?.Extension ?? 0,
							Format = (measurement.Format?.FormatString != null) ? measurement.Format.FormatString : string.Empty,
							Description = measurement.LongIdentifier,
							Units = measurement.Conversion.Unit
						}
					};

					iSignal = new ScaledIntegerSignal((MemoryMappedUInteger)mm[0])
					{
						MinimumValue = measurement.LowerLimit,
						MaximumValue = measurement.UpperLimit,
						Offset = measurement.Conversion.Coefficients.C,
						Scale = measurement.Conversion.Coefficients.B
					};
					break;

				// One-byte signed measurement, using MemoryMappedInteger.
				case DataTypeEnumeration.SBYTE:
					mm = new MemoryMapped[]
					{
						new MemoryMappedInteger()
						{
							Size = 1,
							IsWritable = false,
							IsVolatile = true,
							Name = measurement.Name,
							Address = (uint)measurement.EcuAddress.Address,
							AddressExtension = measurement.EcuAddressExtension?.Extension ?? 0,
							Format = (measurement.Format?.FormatString != null) ? measurement.Format.FormatString : string.Empty,
							Description = measurement.LongIdentifier,
							Units = measurement.Conversion.Unit
						}
					};

					iSignal = new ScaledIntegerSignal((MemoryMappedInteger)mm[0])
					{
						MinimumValue = measurement.LowerLimit,
						MaximumValue = measurement.UpperLimit,
						Offset = measurement.Conversion.Coefficients.C,
						Scale = measurement.Conversion.Coefficients.B
					};
					break;

				// Two-byte signed measurement.
				case DataTypeEnumeration.SWORD:
					mm = new MemoryMapped[]
					{
						new MemoryMappedInteger()
						{
							Size = 2,
							IsWritable = false,
							IsVolatile = true,
							Name = measurement.Name,
							Address = (uint)measurement.EcuAddress.Address,
							AddressExtension = measurement.EcuAddressExtension?.Extension ?? 0,
							Units = measurement.Conversion.Unit,
							Format = (measurement.Format?.FormatString != null) ? measurement.Format.FormatString : string.Empty,
							Description = measurement.LongIdentifier
						}
					};

					iSignal = new ScaledIntegerSignal((MemoryMappedInteger)mm[0])
					{
						MinimumValue = measurement.LowerLimit,
						MaximumValue = measurement.UpperLimit,
						Offset = measurement.Conversion.Coefficients.C,
						Scale = measurement.Conversion.Coefficients.B
					};
					break;

				// Four-byte signed measurement.
				case DataTypeEnumeration.SLONG:
					mm = new MemoryMapped[]
					{
						new MemoryMappedInteger()
						{
							Size = 4,
							IsWritable = false,
							IsVolatile = true,
							Name = measurement.Name,
							Address = (uint)measurement.EcuAddress.Address,
							AddressExtension = measurement.EcuAddressExtension?.Extension ?? 0,
							Units = measurement.Conversion.Unit,
							Format = (measurement.Format?.FormatString != null) ? measurement.Format.FormatString : string.Empty,
							Description = measurement.LongIdentifier
						}
					};

					iSignal = new ScaledIntegerSignal((MemoryMappedInteger)mm[0])
					{
						MinimumValue = measurement.LowerLimit,
						MaximumValue = measurement.UpperLimit,
						Offset = measurement.Conversion.Coefficients.C,
						Scale = measurement.Conversion.Coefficients.B
					};
					break;

				default:
					// Unsupported measurement types return null and are skipped by GetSignals.
					return null;
			}

			return new Tuple<ISignal, MemoryMapped[]>(iSignal, mm);
		}

		#endregion Read-only signals

		#region Curve signals

		/// <summary>
		/// Gets the curve signal corresponding to an ASAP2 characteristic
		/// </summary>
		/// <param name="characteristic">Characteristic parameter</param>
		/// <returns>Curve signal corresponding to this characteristic</returns>
		private static Tuple<ISignal, MemoryMapped[]> GetCurveSignal(Characteristic characteristic)
		{
			// Entries are added in address order: the count, then the axis points, then the
			// values. Callers receive them in that order.
			List<MemoryMapped> mmList = new List<MemoryMapped>();

			// Debug.Assert is compiled out of release builds. There, an empty AxesDescriptions
			// list throws ArgumentOutOfRangeException on the index 0 access just below.
			Debug.Assert(characteristic.Type == CharacteristicTypeEnumeration.CURVE);
			Debug.Assert(characteristic.AxesDescriptions.Count > 0);

			// The stored number of axis points is a one-byte integer at the characteristic's base
			// address. Its range runs from 0 to the first axis description's MaximumAxisPoints. It
			// has no name or description.
			MemoryMappedInteger count = new MemoryMappedInteger()
			{
				Address = (uint)characteristic.Address,
				AddressExtension = characteristic.EcuAddressExtension?.Extension ?? 0,
				MaximumValue = characteristic.AxesDescriptions[0].MaximumAxisPoints,
				MinimumValue = 0,
				IsWritable = (characteristic.ReadOnly == null),
				Name = string.Empty,
				Description = string.Empty,
				Size = 1
			};

			// Only axis description 0 is used, so a curve is treated as one axis. Item1 is the
			// axis element size, Item2 the point array, and Item3 the points' memory locations.
			var axis = GetAxis(characteristic, 0);
			var axisArray = axis.Item2;

			// The axis element size is passed along so the value region is placed after every axis
			// slot, not just after the count byte.
			var valueAxis = GetCurveValueAxis(characteristic, axis.Item1);
			var valueAxisArray = valueAxis.Item1;

			mmList.Add(count);
			mmList.AddRange(axis.Item3);
			mmList.AddRange(valueAxis.Item2);

			// Each array's element type is known only at runtime, so the generic Table type is
			// closed over both DataType values by reflection.
			Type tableType = typeof(Table<,>).MakeGenericType(axisArray.DataType, valueAxisArray.DataType);
			// Activator looks for a constructor taking the axis array, value array, count, name
			// and long identifier in that order. If none matches, it throws MissingMethodException
			// at runtime rather than failing at compile time.
			var table = Activator.CreateInstance(tableType, new object[] { axisArray, valueAxisArray, count, characteristic.Name, characteristic.LongIdentifier }) as ITable;

			return new Tuple<ISignal, MemoryMapped[]>(table, mmList.ToArray());
		}

		/// <summary>
		/// Gets the numerical array corresponding to an axis in an ASAP2 CHARACTERISTIC
		/// </summary>
		/// <param name="characteristic">Characteristic parameter</param>
		/// <param name="descriptionIndex">Description index to use from characteristic</param>
		/// <returns>Array corresponding to the axis description table</returns>
		private static Tuple<int, IArray, MemoryMapped[]> GetAxis(Characteristic characteristic, int descriptionIndex)
		{
			// Scalar type (integer, float)
			var memoryMappedList = new List<MemoryMapped>();
			// Every slot up to MaximumAxisPoints is mapped, whatever point count is currently
			// stored in the count byte.
			var maximumAxisPoints = characteristic.AxesDescriptions[descriptionIndex].MaximumAxisPoints;
			// The point data type always comes from the AxisPointsX layout, whichever description
			// index is passed. The conversion and limits come from the selected axis description.
			var dataType = characteristic.Deposit.AxisPointsX.DataType;
			var conversion = characteristic.AxesDescriptions[descriptionIndex].Conversion;
			var axis = characteristic.AxesDescriptions[descriptionIndex];

			int elementSize = 0;

			// Unsigned types are tried first, then signed types, then FLOAT32_IEEE. Anything else
			// throws.
			switch (dataType)
			{
				case DataTypeEnumeration.UBYTE:
					elementSize = 1;
					break;
				case DataTypeEnumeration.UWORD:
					elementSize = 2;
					break;
				case DataTypeEnumeration.ULONG:
					elementSize = 4;
					break;
			}

			if (elementSize > 0)
			{
				var maximumList = new List<IScalar<double>>();
				for (int i = 0; i < maximumAxisPoints; i++)
				{
					// Each point sits 1 byte past the base address, which skips the count byte,
					// plus i element widths. For example, base 0x1000 with UWORD points gives
					// 0x1001, 0x1003 and 0x1005 for three slots.
					var mm = (new MemoryMappedUInteger()
					{
						Size = elementSize,
						IsWritable = (characteristic.ReadOnly == null),
						Name = string.Empty,
						IsVolatile = false,
						Address = (uint)(characteristic.Address + 1 + i * elementSize),
						AddressExtension = characteristic.EcuAddressExtension?.Extension ?? 0,
						Units = conversion.Unit,
						Format = (axis.Format?.FormatString != null) ? axis.Format.FormatString : string.Empty,
						Description = string.Empty
					});

					memoryMappedList.Add(mm);
					// Each axis point gets its own signal. That signal uses the axis description's
					// limits and conversion coefficients, not the characteristic's.
					var signal = new ScaledIntegerSignal(mm)
					{
						MaximumValue = characteristic.AxesDescriptions[descriptionIndex].UpperLimit,
						MinimumValue = characteristic.AxesDescriptions[descriptionIndex].LowerLimit,
						Offset = conversion.Coefficients.C,
						Scale = conversion.Coefficients.B
					};
					maximumList.Add(signal);
				}

				// The element size is returned alongside the array so GetCurveValueAxis can step
				// over the whole axis region.
				return new Tuple<int, IArray, MemoryMapped[]>(elementSize, new FenvoVex.IO.Signals.Array<double>(maximumList, string.Empty, string.Empty), memoryMappedList.ToArray());
			}
			else
			{
				elementSize = 0;
				switch (dataType)
				{
					// This second switch is reached only when the type was not unsigned.
					case DataTypeEnumeration.SBYTE:
						elementSize = 1;
						break;
					case DataTypeEnumeration.SWORD:
						elementSize = 2;
						break;
					case DataTypeEnumeration.SLONG:
						elementSize = 4;
						break;
				}

				if (elementSize > 0)
				{
					var maximumList = new List<IScalar<double>>();
					for (int i = 0; i < maximumAxisPoints; i++)
					{
						// Signed points use the same addressing as unsigned ones: base + 1 + i ×
						// elementSize.
						var mm = (new MemoryMappedInteger()
						{
							Size = elementSize,
							IsWritable = (characteristic.ReadOnly == null),
							Name = string.Empty,
							IsVolatile = false,
							Address = (uint)(characteristic.Address + 1 + i * elementSize),
							AddressExtension = characteristic.EcuAddressExtension?.Extension ?? 0,
							Units = conversion.Unit,
							Format = (axis.Format?.FormatString != null) ? axis.Format.FormatString : string.Empty,
							Description = string.Empty
						});

						memoryMappedList.Add(mm);
						var signal = new ScaledIntegerSignal(mm)
						{
							MaximumValue = characteristic.AxesDescriptions[descriptionIndex].UpperLimit,
							MinimumValue = characteristic.AxesDescriptions[descriptionIndex].LowerLimit,
							Offset = conversion.Coefficients.C,
							Scale = conversion.Coefficients.B
						};
						maximumList.Add(signal);
					}

					return new Tuple<int, IArray, MemoryMapped[]>(elementSize, new FenvoVex.IO.Signals.Array<double>(maximumList, string.Empty, string.Empty), memoryMappedList.ToArray());
				}
				else if (dataType == DataTypeEnumeration.FLOAT32_IEEE)
				{
					// Float axis points are always 4 bytes and wrapped in ScaledFloatSignal.
					elementSize = 4;
					var maximumList = new List<IScalar<double>>();
					for (int i = 0; i < maximumAxisPoints; i++)
					{
						var mm = (new MemoryMappedFloat()
						{
							Size = elementSize,
							IsWritable = (characteristic.ReadOnly == null),
							Name = string.Empty,
							IsVolatile = false,
							Address = (uint)(characteristic.Address + 1 + i * elementSize),
							AddressExtension = characteristic.EcuAddressExtension?.Extension ?? 0,
							Units = conversion.Unit,
							Format = (axis.Format?.FormatString != null) ? axis.Format.FormatString : string.Empty,
							Description = string.Empty
						});

						memoryMappedList.Add(mm);
						var signal = new ScaledFloatSignal(mm)
						{
							MaximumValue = characteristic.AxesDescriptions[descriptionIndex].UpperLimit,
							MinimumValue = characteristic.AxesDescriptions[descriptionIndex].LowerLimit,
							Offset = conversion.Coefficients.C,
							Scale = conversion.Coefficients.B
						};
						maximumList.Add(signal);
					}

					return new Tuple<int, IArray, MemoryMapped[]>(elementSize, new FenvoVex.IO.Signals.Array<double>(maximumList, string.Empty, string.Empty), memoryMappedList.ToArray());
				}
				else
				{
					// Unlike the scalar methods, this throws instead of returning null. The
					// exception propagates through GetCurveSignal and stops the GetSignals
					// enumeration.
					throw new ArgumentException("Characteristic doesn't contain a proper type for importing");
				}
			}
		}

		/// <summary>
		/// Gets the numerical array corresponding to the values of a curve in an ASAP2 CHARACTERISTIC
		/// </summary>
		/// <param name="characteristic">Characteristic parameter</param>
		/// <param name="xAxisPointSize">Size of a single axis point in the X data axis</param>
		/// <returns>Array corresponding to the curve values</returns>
		private static Tuple<IArray, MemoryMapped[]> GetCurveValueAxis(Characteristic characteristic, int xAxisPointSize)
		{
			// Scalar type (integer, float)
			var memoryMappedList = new List<MemoryMapped>();
			// The value type comes from the function-value layout, and the conversion from the
			// characteristic itself. The point count comes from axis description 0, so there is
			// one value slot per axis slot.
			var dataType = characteristic.Deposit.FunctionValues.DataType;
			var conversion = characteristic.Conversion;
			var maximumAxisPoints = characteristic.AxesDescriptions[0].MaximumAxisPoints;

			int elementSize = 0;

			switch (dataType)
			{
				case DataTypeEnumeration.UBYTE:
					elementSize = 1;
					break;
				case DataTypeEnumeration.UWORD:
					elementSize = 2;
					break;
				case DataTypeEnumeration.ULONG:
					elementSize = 4;
					break;
			}

			// The same three-stage type dispatch as GetAxis: unsigned, then signed, then float,
			// otherwise throw.
			if (elementSize > 0)
			{
				var maximumList = new List<IScalar<double>>();
				for (int i = 0; i < maximumAxisPoints; i++)
				{
					// Values start after the count byte and the whole axis region. For base
					// 0x1000, three UWORD axis points (xAxisPointSize 2) and SWORD values, the
					// values sit at 0x1007, 0x1009 and 0x100B.
					var mm = (new MemoryMappedUInteger()
					{
						Size = elementSize,
						IsWritable = (characteristic.ReadOnly == null),
						Name = string.Empty,
						IsVolatile = false,
						Address = (uint)(characteristic.Address + 1 + maximumAxisPoints * xAxisPointSize + i * elementSize),
						AddressExtension = characteristic.EcuAddressExtension?.Extension ?? 0,
						Units = conversion.Unit,
						Format = (characteristic.Format?.FormatString != null) ? characteristic.Format.FormatString : string.Empty,
						Description = string.Empty
					});

					memoryMappedList.Add(mm);
					// Value signals use the characteristic's own limits and conversion
					// coefficients, unlike the axis points.
					var signal = new ScaledIntegerSignal(mm)
					{
						MaximumValue = characteristic.UpperLimit,
						MinimumValue = characteristic.LowerLimit,
						Offset = characteristic.Conversion.Coefficients.C,
						Scale = characteristic.Conversion.Coefficients.B
					};
					maximumList.Add(signal);
				}

				return new Tuple<IArray, MemoryMapped[]>(new FenvoVex.IO.Signals.Array<double>(maximumList, string.Empty, string.Empty), memoryMappedList.ToArray());
			}
			else
			{
				// elementSize is still 0 here because no unsigned case matched, so no reset is
				// needed before this switch.
				switch (dataType)
				{
					case DataTypeEnumeration.SBYTE:
						elementSize = 1;
						break;
					case DataTypeEnumeration.SWORD:
						elementSize = 2;
						break;
					case DataTypeEnumeration.SLONG:
						elementSize = 4;
						break;
				}

				if (elementSize > 0)
				{
					var maximumList = new List<IScalar<double>>();
					for (int i = 0; i < maximumAxisPoints; i++)
					{
						// Signed values use the same offset formula as the unsigned ones.
						var mm = (new MemoryMappedInteger()
						{
							Size = elementSize,
							IsWritable = (characteristic.ReadOnly == null),
							Name = string.Empty,
							IsVolatile = false,
							Address = (uint)(characteristic.Address + 1 + maximumAxisPoints * xAxisPointSize + i * elementSize),
							AddressExtension = characteristic.EcuAddressExtension?.Extension ?? 0,
							Units = conversion.Unit,
							Format = (characteristic.Format?.FormatString != null) ? characteristic.Format.FormatString : string.Empty,
							Description = string.Empty
						});

						memoryMappedList.Add(mm);
						var signal = new ScaledIntegerSignal(mm)
						{
							MaximumValue = characteristic.UpperLimit,
							MinimumValue = characteristic.LowerLimit,
							Offset = characteristic.Conversion.Coefficients.C,
							Scale = characteristic.Conversion.Coefficients.B
						};
						maximumList.Add(signal);
					}

					return new Tuple<IArray, MemoryMapped[]>(new FenvoVex.IO.Signals.Array<double>(maximumList, string.Empty, string.Empty), memoryMappedList.ToArray());
				}
				else if (dataType == DataTypeEnumeration.FLOAT32_IEEE)
				{
					// Float values are always 4 bytes, placed after the axis region as above.
					elementSize = 4;
					var maximumList = new List<IScalar<double>>();
					for (int i = 0; i < maximumAxisPoints; i++)
					{
						var mm = (new MemoryMappedFloat()
						{
							Size = elementSize,
							IsWritable = (characteristic.ReadOnly == null),
							Name = string.Empty,
							IsVolatile = false,
							Address = (uint)(characteristic.Address + 1 + maximumAxisPoints * xAxisPointSize + i * elementSize),
							AddressExtension = characteristic.EcuAddressExtension?.Extension ?? 0,
							Units = conversion.Unit,
							Format = (characteristic.Format?.FormatString != null) ? characteristic.Format.FormatString : string.Empty,
							Description = string.Empty
						});

						memoryMappedList.Add(mm);
						var signal = new ScaledFloatSignal(mm)
						{
							MaximumValue = characteristic.UpperLimit,
							MinimumValue = characteristic.LowerLimit,
							Offset = characteristic.Conversion.Coefficients.C,
							Scale = characteristic.Conversion.Coefficients.B
						};
						maximumList.Add(signal);
					}

					return new Tuple<IArray, MemoryMapped[]>(new FenvoVex.IO.Signals.Array<double>(maximumList, string.Empty, string.Empty), memoryMappedList.ToArray());
				}
				else
				{
					// Unsupported value types throw ArgumentException, which ends enumeration in
					// GetSignals just as an unsupported axis type does.
					throw new ArgumentException("Characteristic doesn't contain a proper type for importing");
				}
			}
		}

		#endregion Curve signals
	}
}
