/*
 * Describes one trouble code and raises PropertyChanged with the property's name whenever a status
 * or details property is set, so a bound view can follow it. The catalogue fields are plain
 * auto-properties and raise nothing.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace iAirPortable
{
    /// <summary>
    /// One trouble code of the device's catalogue: where its bits lie in the diagnostic status,
    /// its texts, and the details last read through the query interface.
    /// </summary>
    public class DiagnosticTroubleCode : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields of the notifying properties, written only through Set.
        /// </summary>
        private bool testFailed;
        private bool pending;
        private bool requestDetails;
        private bool detailsPresent;
        private byte statusMask;
        private byte agingCounter;
        private string snapShotData;
        private string updatedSnapShotData;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The query id that answers this code's details.
        /// </summary>
        public byte Index { get; set; }
        /// <summary>
        /// Bit positions, counted from 0, in the diagnostic status value.
        /// </summary>
        public int TestFailedBitLocation { get; set; }
        public int PendingBitLocation { get; set; }
        public string Identifier { get; set; }
        public string ShortDescription { get; set; }
        public string LongDescription { get; set; }

        /// <summary>
        /// Each setter goes through Set, so the event fires once per assignment.
        /// </summary>
        public bool TestFailed { get => testFailed; set => Set(ref testFailed, value); }
        public bool Pending { get => pending; set => Set(ref pending, value); }
        public bool RequestDetails { get => requestDetails; set => Set(ref requestDetails, value); }
        public bool DetailsPresent { get => detailsPresent; set => Set(ref detailsPresent, value); }
        public byte StatusMask { get => statusMask; set => Set(ref statusMask, value); }
        public byte AgingCounter { get => agingCounter; set => Set(ref agingCounter, value); }
        public string SnapShotData { get => snapShotData; set => Set(ref snapShotData, value); }
        public string UpdatedSnapShotData { get => updatedSnapShotData; set => Set(ref updatedSnapShotData, value); }

        /// <summary>
        /// The old value is not compared, so setting TestFailed to true twice raises twice;
        /// CallerMemberName fills propertyName, for example "TestFailed" when called from that
        /// setter.
        /// </summary>
        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            // With no handler attached, the null-conditional call skips raising.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
