/*
 * Parses ASAP2 descriptions with Asap2Reader and checks the resulting model, the references
 * Asap2Linker resolves, the signals Asap2Importer derives and how parse faults are reported. The
 * reader and the linker both report through Collect, so a test can assert the exact warnings and
 * errors raised. An XML round trip checks that the model keeps addresses and enumerated conversion
 * types.
 */
using FenvoVex.Asam.Asap2;
using FenvoVex.IO.Signals;
using FenvoVex.UserMessages;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Xunit;

namespace WirelessOne.Tests.Asap2 {
	public class Asap2ReaderTests {
		/// <summary>
		/// The test data is looked for under Asap2/Data beside the test binaries.
		/// </summary>
		private static readonly string DataDirectory = Path.Combine(AppContext.BaseDirectory, "Asap2", "Data");

		private readonly List<string> messages = new List<string>();

		/// <summary>
		/// Only warnings and errors are kept, formatted as "Category: Message", the form the
		/// assertions compare against.
		/// </summary>
		private void Collect(object sender, UserMessageEventArgs e) {
			if (e.Category == UserMessageCategory.Warning || e.Category == UserMessageCategory.Error) {
				messages.Add($"{e.Category}: {e.Message}");
			} // if
		}

		/// <summary>
		/// The path names the source in messages and is where included files are looked for.
		/// </summary>
		private Asap2Document Parse(Stream stream, string path) {
			Asap2Reader reader = new Asap2Reader();
			reader.OnUserMessage += Collect;
			return reader.Parse(stream, path);
		}

		[Fact]
		public void ModuleIsParsedLinkedAndImportedIntoSignals() {
			string path = Path.Combine(DataDirectory, "module.a2l");
			Asap2Document document;
			using (FileStream stream = File.OpenRead(path)) {
				document = Parse(stream, path);
			} // using
			Asap2Linker linker = new Asap2Linker();
			linker.OnUserMessage += Collect;
			linker.Link(document);

			// Neither parsing nor linking the module raised a warning or error.
			Assert.Empty(messages);
			Module module = Assert.Single(document.Project.Modules);
			Assert.Equal(ByteOrderEnumeration.MSB_LAST, module.ModuleCommon.ByteOrder.Order);
			MemorySegment segment = Assert.Single(module.ModuleParameters.MemorySegments);
			Assert.Equal((0x20000000, 0x1000, "XCP"), (segment.Address, segment.Size, segment.InterfaceData[0].Name));
			// Linking has resolved the conversion table reference into the table object itself.
			ConversionTable table = Assert.IsType<ConversionTable>(module.ConversionMethods[2].ConversionTableReference.ConversionTable);
			Assert.Equal(10.5, table.Values[1].Output);

			Measurement pressure = module.Measurements[0];
			// The limits agree with 0.1 × raw − 5: a raw 0 gives −5.0 and 65535 gives 6548.5.
			Assert.Equal(("Pressure_Raw", "kPa", 0.1, -5.0), (pressure.Name, pressure.Conversion.Unit, pressure.Conversion.Coefficients.B, pressure.Conversion.Coefficients.C));
			Assert.Equal((-5.0, 6548.5, "%6.1"), (pressure.LowerLimit, pressure.UpperLimit, pressure.Format.FormatString));
			Characteristic profile = module.Characteristics[1];
			Assert.Equal(("Profile", -100.0, 100.0, "CurveByte"), (profile.Name, profile.LowerLimit, profile.UpperLimit, profile.Deposit.Name));
			Assert.Equal((4, 255.0, 1.0), ((int)profile.AxesDescriptions[0].MaximumAxisPoints, profile.AxesDescriptions[0].UpperLimit, profile.AxesDescriptions[0].Conversion.Coefficients.B));

			// Each signal as its kind and its memory: address/size, w(ritable) and v(olatile).
			string[] signals = Asap2Importer.GetSignals(document).Select(s => s.Item1.GetType().Name + " " + string.Join(" ",
				s.Item2.Select(m => $"{m.Address:X}/{m.Size}{(m.IsWritable ? "w" : "")}{(m.IsVolatile ? "v" : "")}"))).ToArray();
			// Table`2 is the runtime name of a generic type with two type parameters; the profile
			// reads five 1-byte locations and then four 2-byte ones.
			Assert.Equal(new[] {
				"ScaledIntegerSignal 20000100/2w",
				"Table`2 20000200/1 20000201/1 20000202/1 20000203/1 20000204/1 20000205/2 20000207/2 20000209/2 2000020B/2",
				"ScaledIntegerSignal 20000010/2v",
				"ScaledIntegerSignal C0000012/1v"
			}, signals);
		}

		[Fact]
		public void IncludesAndSyntaxFaultsBecomeWarningsAndParsingGoesOn() {
			// Included files are looked for beside the given path.
			string path = Path.Combine(DataDirectory, "inline.a2l");
			string text = "/begin PROJECT P \"\" /begin MODULE M \"\"\n"
				+ "/include \"part.a2l\"\n"
				+ "/include nope.a2l\n"
				+ "/begin MEASUREMENT After \"\" UBYTE NO_COMPU_METHOD 0 0 0 255 ; ECU_ADDRESS 0x31 /end MEASUREMENT\n"
				+ "/begin MEASUREMENT Last \"\" UBYTE NO_COMPU_METHOD 0 0 0 255 ECU_ADDRESS 0x32 /end MEASUREMENT\n"
				+ "/end MODULE /end PROJECT\n";

			Asap2Document document = Parse(new MemoryStream(Encoding.UTF8.GetBytes(text)), path);

			Assert.Equal(new[] { "Included", "After", "Last" }, document.Project.Modules[0].Measurements.Select(m => m.Name));
			// Last is third, after the included measurement, and its address still comes through.
			Assert.Equal(0x32, document.Project.Modules[0].Measurements[2].EcuAddress.Address);
			Assert.Equal(2, messages.Count);
			Assert.Equal("Warning: Parsing fault : Included file nope.a2l not found.", messages[0]);
			Assert.StartsWith($"Warning: Parsing fault in {path} at 4:60 - extraneous input ';'", messages[1]);
		}

		[Fact]
		public void ModelKeepsAddressesAndConversionTypesThroughXml() {
			// The address must survive serializing to XML and reading back.
			XmlSerializer serializer = new XmlSerializer(typeof(AxisPoints));
			StringWriter writer = new StringWriter();
			serializer.Serialize(writer, new AxisPoints { Address = 0x1000 });
			Assert.Equal(0x1000, ((AxisPoints)serializer.Deserialize(new StringReader(writer.ToString()))).Address);

			// Each conversion type is read from its attribute and prints back as the same name.
			foreach (string conversionType in new[] { "IDENTICAL", "LINEAR" }) {
				string xml = $"<ConversionMethod ConversionType=\"{conversionType}\" />";
				ConversionMethod method = (ConversionMethod)new XmlSerializer(typeof(ConversionMethod)).Deserialize(new StringReader(xml));
				Assert.Equal(conversionType, method.ConversionType.ToString());
			} // foreach
		}
	}
}
