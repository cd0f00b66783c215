/*
 * Keeps a list of trouble codes in step with a bitmask that is read from, or pushed by, a
 * diagnostic characteristic. Each code's pending and failed flags come from its bit positions. For
 * the one code marked for details, an extra reply is fetched through the shared query interface.
 * Assigning the characteristic moves the notification handler onto it.
 */
using FenvoVex.IO.BLE;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvoVex.Logging;

namespace iAirPortable
{
    public class AirDiagnostics
    {
        private IBleCharacteristic diagnosticCharacteristic;
        private QueryInterface QueryInterface { get; }

        public IBleCharacteristic DiagnosticCharacteristic
        {
            get { return diagnosticCharacteristic; }
            set
            {
                // The equality guard and the unsubscribe keep at most one handler attached, and
                // only to the current characteristic; assigning null detaches it.
                if (Equals(value, diagnosticCharacteristic)) return;

                if (diagnosticCharacteristic != null)
                {
                    diagnosticCharacteristic.ValueChanged -= DiagnosticCharacteristic_ValueChanged;
                }

                diagnosticCharacteristic = value;

                if (diagnosticCharacteristic != null)
                {
                    diagnosticCharacteristic.ValueChanged += DiagnosticCharacteristic_ValueChanged;
                }
            }
        }

        /// <summary>
        /// The notification payload is passed straight in, so no second read is made; failures
        /// inside ReadTroubleCodes' try block are logged there.
        /// </summary>
        private async void DiagnosticCharacteristic_ValueChanged(IBleCharacteristic characteristic, byte[] value)
        {
            await ReadTroubleCodes(value);
        }

        public IBleCharacteristic DiagnosticClearCharacteristic { get; set; }

        public List<DiagnosticTroubleCode> TroubleCodes { get; set; } = new List<DiagnosticTroubleCode>();

        public AirDiagnostics(QueryInterface queryInterface)
        {
            QueryInterface = queryInterface;
        }

        /// <summary>
        /// Marks only the code equal to the argument, so the read that follows fetches details for
        /// that code alone and sets DetailsPresent false on the rest.
        /// </summary>
        public async Task GetDetailedTroubleCode(DiagnosticTroubleCode troubleCode)
        {
            foreach (var diagnosticTroubleCode in TroubleCodes)
            {
                diagnosticTroubleCode.RequestDetails = diagnosticTroubleCode == troubleCode;
            }

            await ReadTroubleCodes();
        }

        public async Task ReadTroubleCodes(byte[] value = null)
        {
            Output.WriteLine("Reading Trouble Codes");
            try
            {

                var bytes = value ?? await DiagnosticCharacteristic.Read();

                // BitArray numbers bits least significant first within each byte, so bit location
                // 10 is byte 1, mask 0x04.
                var dtcBits = new BitArray(bytes);

                // Codes whose failed bit lies beyond the payload keep their previous flags.
                foreach (var diagnosticTroubleCode in TroubleCodes.Where(p => p.TestFailedBitLocation < dtcBits.Length))
                {
                    diagnosticTroubleCode.Pending = dtcBits[diagnosticTroubleCode.PendingBitLocation];
                    diagnosticTroubleCode.TestFailed = dtcBits[diagnosticTroubleCode.TestFailedBitLocation];

                    if (diagnosticTroubleCode.RequestDetails)
                    {
                        var requestValue = await QueryInterface.RequestValue(diagnosticTroubleCode.Index, 3000); //3 seconds

                        // Reply layout: byte 1 is the status mask, byte 2 the aging counter, and
                        // bytes 3–6 and 7–10 are hex text, e.g. 0A 1B 2C 3D gives "0A1B2C3D".
                        diagnosticTroubleCode.StatusMask = requestValue[1];
                        diagnosticTroubleCode.AgingCounter = requestValue[2];
                        diagnosticTroubleCode.SnapShotData = BitConverter.ToString(requestValue, 3, 4).Replace("-", "");
                        diagnosticTroubleCode.UpdatedSnapShotData = BitConverter.ToString(requestValue, 7, 4).Replace("-", "");

                        diagnosticTroubleCode.DetailsPresent = true;
                    }
                    else
                    {
                        diagnosticTroubleCode.DetailsPresent = false;
                    }
                }
            }
            catch (Exception e)
            {
                // An exception stops the loop, leaving later codes unchanged, and is logged rather
                // than thrown.
                Output.WriteException(e, OutputChannel.Error);
            }
        }

        public async Task ClearTroubleCodes()
        {
            // Write failures are not caught here and reach the caller.
            await DiagnosticClearCharacteristic.Write(new byte[] { 0xFF });
        }
    }
}
