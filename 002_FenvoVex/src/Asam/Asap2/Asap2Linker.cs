/*
 * Turns the name references in a parsed ASAP2 document into direct object references, module by
 * module. For each module it first builds name-to-record dictionaries for axis points,
 * characteristics, conversion methods, conversion tables, measurements and record layouts, and
 * warns about unnamed or duplicate records. It then walks each record kind and sets every
 * reference property from its stored name. A name that cannot be resolved leaves the property null
 * and raises an error message. All messages go out through the message methods of the base class,
 * so listeners see indexing warnings before any link errors.
 */
using FenvoVex;
using FenvoVex.UserMessages;
using System;
using System.Collections.Generic;

namespace FenvoVex.Asam.Asap2 {
    /// <summary>
    /// Link cross-references within <see cref="Asap2Document"/>.
    /// </summary>
    public class Asap2Linker : Asap2Process {

        /// <summary>
        /// Link the specified <paramref name="document"/>.
        /// </summary>
        /// <param name="document">The <see cref="Asap2Document"/> for linking.</param>
        /// <exception cref="System.ArgumentNullException">If <paramref name="document"/> is null.</exception>
        public void Link(Asap2Document document) {
            // A null document is a caller error and is rejected before any messages are raised.
            if (document == null) {
                throw new ArgumentNullException(nameof(document));
            } // if

            // A document without a project or module list is left untouched and produces no
            // messages. Each module gets its own fresh indexes, so a name in one module can never
            // resolve to a record in another module.
            if (document.Project != null && document.Project.Modules != null) {
                foreach (Module module in document.Project.Modules) {
                    Link(module);
                } // foreach
            } // if
        }


        /// <summary>
        /// Create a reference-name-to-reference index.
        /// </summary>
        /// <param name="module">The <see cref="Module"/> whose <see cref="Module.AxisPoints"/> are to be indexed.</param>
        /// <returns>A dictionary of names and references.</returns>
        /// <exception cref="System.ArgumentNullException">If <paramref name="module"/> is null.</exception>
        protected Dictionary<string, AxisPoints> IndexAxisPoints(Module module) {
            // The indexing methods share one pattern, and the linking methods depend on it: a
            // record enters the index only under a non-empty name, and only the first record with
            // a given name is kept.
            if (module == null) {
                throw new ArgumentNullException(nameof(module));
            } // if

            // Keys use the default ordinal string comparison, so names that differ only in case
            // are separate entries and are not reported as duplicates.
            Dictionary<string, AxisPoints> index = new Dictionary<string, AxisPoints>();
            foreach (AxisPoints axisPoints in module.AxisPoints) {
                string name = axisPoints.Name;
                // A record without a name cannot be found by any reference, so it is only warned
                // about and left out of the index.
                if (string.IsNullOrEmpty(name)) {
                    AddWarningMessage("AXIS_PTS has no name");
                } else if (index.ContainsKey(name)) {
                    AddWarningMessage($"Duplicate AXIS_PTS name: {name}");
                } else {
                    index.Add(name, axisPoints);
                } // if
            } // foreach

            return index;
        }


        /// <summary>
        /// Create a reference-name-to-reference index.
        /// </summary>
        /// <param name="module">The <see cref="Module"/> whose <see cref="Module.Characteristics"/> are to be indexed.</param>
        /// <returns>A dictionary of names and references.</returns>
        /// <exception cref="System.ArgumentNullException">If <paramref name="module"/> is null.</exception>
        protected Dictionary<string, Characteristic> IndexCharacteristics(Module module) {
            if (module == null) {
                throw new ArgumentNullException(nameof(module));
            } // if

            // Characteristics are indexed only so that group REF_CHARACTERISTIC lists can be
            // resolved. Nothing else in the linker looks characteristics up by name.
            Dictionary<string, Characteristic> index = new Dictionary<string, Characteristic>();
            foreach (Characteristic characterstic in module.Characteristics) {
                string name = characterstic.Name;
                if (string.IsNullOrEmpty(name)) {
                    AddWarningMessage("CHARACTERISTIC has no name");
                } else if (index.ContainsKey(name)) {
                    AddWarningMessage($"Duplicate CHARACTERISTIC name: {name}");
                } else {
                    index.Add(name, characterstic);
                } // if
            } // foreach

            return index;
        }

        /// <summary>
        /// Create a reference-name-to-reference index.
        /// </summary>
        /// <param name="module">The <see cref="Module"/> whose <see cref="Module.ConversionMethods"/> are to be indexed.</param>
        /// <returns>A dictionary of names and references.</returns>
        /// <exception cref="System.ArgumentNullException">If <paramref name="module"/> is null.</exception>
        protected Dictionary<string, ConversionMethod> IndexConversionMethods(Module module) {
            if (module == null) {
                throw new ArgumentNullException(nameof(module));
            } // if

            // This index serves the conversion references of axis points, axis descriptions,
            // measurements and characteristics.
            Dictionary<string, ConversionMethod> index = new Dictionary<string, ConversionMethod>();
            foreach (ConversionMethod compuMethod in module.ConversionMethods) {
                string name = compuMethod.Name;
                if (string.IsNullOrEmpty(name)) {
                    AddWarningMessage("COMPU_METHOD has no name");
                } else if (index.ContainsKey(name)) {
                    AddWarningMessage($"Duplicate COMPU_METHOD name: {name}");
                } else {
                    index.Add(name, compuMethod);
                } // if
            } // foreach

            return index;
        }

        /// <summary>
        /// Three table kinds are merged into one dictionary because a COMPU_TAB_REF may name any of
        /// them. Duplicate detection therefore works across kinds, not only within one kind.
        /// </summary>
        private Dictionary<string, ConversionTableBase> IndexConversionTables(Module module) {
            if (module == null) {
                throw new ArgumentNullException(nameof(module));
            } // if

            // The value type is the shared base so that the three table kinds can sit in one
            // dictionary side by side.
            Dictionary<string, ConversionTableBase> index = new Dictionary<string, ConversionTableBase>();

            // COMPU_TAB records are indexed first and win any name clash with the verbal kinds
            // that follow.
            foreach (ConversionTable compuTable in module.ConversionTables) {
                string name = compuTable.Name;
                if (string.IsNullOrEmpty(name)) {
                    AddWarningMessage("COMPU_TAB has no name");
                } else if (index.ContainsKey(name)) {
                    AddWarningMessage($"Duplicate COMPU_TAB name: {name}");
                } else {
                    index.Add(name, compuTable);
                } // if
            } // foreach

            // If a COMPU_VTAB shares a name with a COMPU_TAB already indexed, it draws a duplicate
            // warning and stays out of the index. For example, a COMPU_TAB "T" and a COMPU_VTAB
            // "T" leave "T" mapped to the COMPU_TAB.
            foreach (VerbalConversionTable compuVTabl in module.VerbalConversionTables) {
                string name = compuVTabl.Name;
                if (string.IsNullOrEmpty(name)) {
                    AddWarningMessage("COMPU_VTAB has no name");
                } else if (index.ContainsKey(name)) {
                    AddWarningMessage($"Duplicate COMPU_VTAB name: {name}");
                } else {
                    index.Add(name, compuVTabl);
                } // if
            } // foreach

            // Range tables come last, so they lose every name clash with either of the earlier two
            // kinds.
            foreach (VerbalRangeConversionTable compuVTablRange in module.VerbalRangeConversionTables) {
                string name = compuVTablRange.Name;
                if (string.IsNullOrEmpty(name)) {
                    AddWarningMessage("COMPU_VTAB_RANGE has no name");
                } else if (index.ContainsKey(name)) {
                    AddWarningMessage($"Duplicate COMPU_VTAB_RANGE name: {name}");
                } else {
                    index.Add(name, compuVTablRange);
                } // if
            } // foreach

            return index;
        }

        /// <summary>
        /// Create a reference-name-to-reference index.
        /// </summary>
        /// <param name="module">The <see cref="Module"/> whose <see cref="Module.Measurements"/> are to be indexed.</param>
        /// <returns>A dictionary of names and references.</returns>
        /// <exception cref="System.ArgumentNullException">If <paramref name="module"/> is null.</exception>
        protected Dictionary<string, Measurement> IndexMeasurements(Module module) {
            if (module == null) {
                throw new ArgumentNullException(nameof(module));
            } // if

            // Measurements are the target of input-quantity references, of measurement group
            // lists, and of nothing else here.
            Dictionary<string, Measurement> index = new Dictionary<string, Measurement>();
            foreach (Measurement measurement in module.Measurements) {
                string name = measurement.Name;
                if (string.IsNullOrEmpty(name)) {
                    AddWarningMessage("MEASUREMENT has no name");
                } else if (index.ContainsKey(name)) {
                    AddWarningMessage($"Duplicate MEASUREMENT name: {name}");
                } else {
                    index.Add(name, measurement);
                } // if
            } // foreach

            return index;
        }

        /// <summary>
        /// Create a reference-name-to-reference index.
        /// </summary>
        /// <param name="module">The <see cref="Module"/> whose <see cref="Module.RecordLayouts"/> are to be indexed.</param>
        /// <returns>A dictionary of names and references.</returns>
        /// <exception cref="System.ArgumentNullException">If <paramref name="module"/> is null.</exception>
        protected Dictionary<string, RecordLayout> IndexRecordLayouts(Module module) {
            if (module == null) {
                throw new ArgumentNullException(nameof(module));
            } // if

            // Record layouts are the target of the Deposit references of axis points and
            // characteristics.
            Dictionary<string, RecordLayout> index = new Dictionary<string, RecordLayout>();
            foreach (RecordLayout recordLayout in module.RecordLayouts) {
                string name = recordLayout.Name;
                if (string.IsNullOrEmpty(name)) {
                    AddWarningMessage("RECORD_LAYOUT has no name");
                } else if (index.ContainsKey(name)) {
                    AddWarningMessage($"Duplicate RECORD_LAYOUT name: {name}");
                } else {
                    index.Add(name, recordLayout);
                } // if
            } // foreach

            return index;
        }

        /// <summary>
        /// Link cross-references within <paramref name="axisDescription"/>.
        /// </summary>
        /// <param name="axisDescription">The <see cref="AxisDescription"/>.</param>
        /// <param name="characteristic">The owning <see cref="Characteristic"/>.</param>
        /// <param name="axisPoints">The <see cref="AxisPoints"/> index.</param>
        /// <param name="conversionMethods">The <see cref="ConversionMethod"/> index.</param>
        /// <param name="measurements">The <see cref="Measurement"/> index.</param>
        /// <exception cref="System.ArgumentNullException">If <paramref name="axisDescription"/> or <paramref name="measurements"/> is null.</exception>
        protected void Link(AxisDescription axisDescription, Characteristic characteristic, Dictionary<string, AxisPoints> axisPoints, Dictionary<string, ConversionMethod> conversionMethods, Dictionary<string, Measurement> measurements) {
            // The descriptor and the measurement index are checked up front. The axis points index
            // is checked by the reference overload, and only when an AXIS_PTS_REF is present.
            if (axisDescription == null) {
                throw new ArgumentNullException(nameof(axisDescription));
            } // if
            if (measurements == null) {
                throw new ArgumentNullException(nameof(measurements));
            } // if

            // An AXIS_PTS_REF is optional on an axis description. When it is present it is
            // resolved against the axis points index, with the owning characteristic named in any
            // error.
            if (axisDescription.AxisPointsReference != null) {
                Link(axisDescription.AxisPointsReference, characteristic, axisPoints);
            } // if

            // Each reference follows three cases. An empty name sets null and reports an error.
            // The ASAP2 sentinel NO_COMPU_METHOD sets null without any message. Any other name is
            // looked up and set, or set to null with an error if it is missing. Every branch
            // assigns the property, so a link left by an earlier run on the same object is
            // overwritten.
            if (string.IsNullOrEmpty(axisDescription.ConversionName)) {
                axisDescription.Conversion = null;
                AddErrorMessage($"CHARACTERISTIC {characteristic.Name} AXIS_DESC Conversion/COMPU_METHOD has no name");
            } else if (axisDescription.ConversionName == "NO_COMPU_METHOD") {
                axisDescription.Conversion = null;
            } else {
                ConversionMethod compuMethod;
                // Only names that passed the indexing filter can be found here. A name that
                // belonged to a duplicate record resolves to the first record that carried it.
                if (conversionMethods.TryGetValue(axisDescription.ConversionName, out compuMethod)) {
                    axisDescription.Conversion = compuMethod;
                } else {
                    axisDescription.Conversion = null;
                    AddErrorMessage($"CHARACTERISTIC {characteristic.Name} AXIS_DESC Conversion/COMPU_METHOD {axisDescription.ConversionName} not found");
                } // if
            } // if

            // The input quantity follows the same three cases, with NO_INPUT_QUANTITY as the
            // sentinel for "no measurement".
            if (string.IsNullOrEmpty(axisDescription.InputQuantityName)) {
                axisDescription.InputQuantity = null;
                AddErrorMessage($"CHARACTERISTIC {characteristic.Name} AXIS_PTS: InputQuantity/MEASUREMENT is empty");
            } else if (axisDescription.InputQuantityName == "NO_INPUT_QUANTITY") {
                axisDescription.InputQuantity = null;
            } else {
                Measurement measurement;
                if (measurements.TryGetValue(axisDescription.InputQuantityName, out measurement)) {
                    axisDescription.InputQuantity = measurement;
                } else {
                    axisDescription.InputQuantity = null;
                    AddErrorMessage($"CHARACTERISTIC {characteristic.Name} AXIS_PTS: InputQuantity/MEASUREMENT {axisDescription.InputQuantityName} not found");
                } // if
            } // if
        }

        /// <summary>
        /// Link cross-references within <paramref name="axisPoints"/>.
        /// </summary>
        /// <param name="axisPoints">The <see cref="AxisPoints"/>.</param>
        /// <param name="conversionMethods">The <see cref="ConversionMethod"/> index.</param>
        /// <param name="measurements">The <see cref="Measurement"/> index.</param>
        /// <param name="recordLayouts">The <see cref="RecordLayout"/> index.</param>
        /// <exception cref="System.ArgumentNullException">If <paramref name="axisPoints"/> or <paramref name="measurements"/> is null.</exception>
        protected void Link(AxisPoints axisPoints, Dictionary<string, ConversionMethod> conversionMethods, Dictionary<string, Measurement> measurements, Dictionary<string, RecordLayout> recordLayouts) {
            // The axis points index is not needed here, because an AXIS_PTS record refers only to
            // a conversion method, a measurement and a record layout.
            if (axisPoints == null) {
                throw new ArgumentNullException(nameof(axisPoints));
            } // if
            if (measurements == null) {
                throw new ArgumentNullException(nameof(measurements));
            } // if

            // The conversion reference uses the same empty, sentinel or lookup cases as in the
            // other overloads, with the AXIS_PTS name in the messages.
            if (string.IsNullOrEmpty(axisPoints.ConversionName)) {
                axisPoints.Conversion = null;
                AddErrorMessage($"AXIS_PTS {axisPoints.Name}: Conversion/COMPU_METHOD is empty");
            } else if (axisPoints.ConversionName == "NO_COMPU_METHOD") {
                axisPoints.Conversion = null;
            } else {
                ConversionMethod compuMethod;
                if (conversionMethods.TryGetValue(axisPoints.ConversionName, out compuMethod)) {
                    axisPoints.Conversion = compuMethod;
                } else {
                    axisPoints.Conversion = null;
                    AddErrorMessage($"AXIS_PTS {axisPoints.Name}: Conversion/COMPU_METHOD {axisPoints.ConversionName} not found");
                } // if
            } // if

            // An input quantity is resolved only against measurements. The sentinel
            // NO_INPUT_QUANTITY means the axis has no input signal.
            if (string.IsNullOrEmpty(axisPoints.InputQuantityName)) {
                axisPoints.InputQuantity = null;
                AddErrorMessage($"AXIS_PTS {axisPoints.Name}: InputQuantity/MEASUREMENT is empty");
            } else if (axisPoints.InputQuantityName == "NO_INPUT_QUANTITY") {
                axisPoints.InputQuantity = null;
            } else {
                Measurement measurement;
                if (measurements.TryGetValue(axisPoints.InputQuantityName, out measurement)) {
                    axisPoints.InputQuantity = measurement;
                } else {
                    axisPoints.InputQuantity = null;
                    AddErrorMessage($"AXIS_PTS {axisPoints.Name}: InputQuantity/MEASUREMENT {axisPoints.InputQuantityName} not found");
                } // if
            } // if

            // Deposit has no sentinel value. Every AXIS_PTS must name a record layout, so an empty
            // name is always reported as an error.
            if (string.IsNullOrEmpty(axisPoints.DepositName)) {
                axisPoints.Deposit = null;
                AddErrorMessage($"AXIS_PTS {axisPoints.Name}: Deposit/RECORD_LAYOUT is empty");
            } else {
                RecordLayout recordLayout;
                // Because every branch assigns Deposit, it ends up either holding the indexed
                // layout or holding null.
                if (recordLayouts.TryGetValue(axisPoints.DepositName, out recordLayout)) {
                    axisPoints.Deposit = recordLayout;
                } else {
                    axisPoints.Deposit = null;
                    AddErrorMessage($"AXIS_PTS {axisPoints.Name}: Deposit/RECORD_LAYOUT {axisPoints.DepositName} not found");
                } // if
            } // if
        }

        /// <summary>
        /// Link cross-references within <paramref name="axisPointsReference"/>.
        /// </summary>
        /// <param name="axisPointsReference">The <see cref="AxisPointsReference"/>.</param>
        /// <param name="characteristic">The owning <see cref="Characteristic"/>.</param>
        /// <param name="axisPoints">The <see cref="AxisPoints"/> index.</param>
        /// <exception cref="System.ArgumentNullException">If any parameter is null.</exception>
        protected void Link(AxisPointsReference axisPointsReference, Characteristic characteristic, Dictionary<string, AxisPoints> axisPoints) {
            // Unlike the other overloads, all three parameters are checked here, because the
            // characteristic is needed for the message text and the index for the lookup.
            if (axisPointsReference == null) {
                throw new ArgumentNullException(nameof(axisPointsReference));
            } // if
            if (characteristic == null) {
                throw new ArgumentNullException(nameof(characteristic));
            } // if
            if (axisPoints == null) {
                throw new ArgumentNullException(nameof(axisPoints));
            } // if

            // An empty AXIS_PTS_REF name is reported separately from a missing one, so the two
            // faults can be told apart in the messages.
            if (string.IsNullOrEmpty(axisPointsReference.AxisPointsName)) {
                axisPointsReference.AxisPoints = null;
                AddErrorMessage($"CHARACTERISTIC {characteristic.Name} AXIS_PTS AXIS_PTS_REF AxisPoints/AXIS_PTS is empty");
            } else {
                AxisPoints referencedAxisPoints;
                // The resolved AxisPoints is the same object that is linked in the AXIS_PTS pass,
                // so its own Conversion and Deposit become reachable through this reference.
                if (axisPoints.TryGetValue(axisPointsReference.AxisPointsName, out referencedAxisPoints)) {
                    axisPointsReference.AxisPoints = referencedAxisPoints;
                } else {
                    axisPointsReference.AxisPoints = null;
                    AddErrorMessage($"CHARACTERISTIC {characteristic.Name} AXIS_PTS AXIS_PTS_REF AxisPoints/AXIS_PTS {axisPointsReference.AxisPointsName} not found");
                } // if
            } // if
        }

        /// <summary>
        /// Link cross-references within <paramref name="conversionMethod"/>.
        /// </summary>
        /// <param name="conversionMethod">The <see cref="ConversionMethod"/>.</param>
        /// <param name="conversionTables">The <see cref="ConversionTable"/> index.</param>
        /// <exception cref="System.ArgumentNullException">If any parameter is null.</exception>
        protected void Link(ConversionMethod conversionMethod, Dictionary<string, ConversionTableBase> conversionTables) {
            // Conversion methods link only to tables. Their own references, such as names of
            // measurements, are not resolved here.
            if (conversionMethod == null) {
                throw new ArgumentNullException(nameof(conversionMethod));
            } // if
            if (conversionTables == null) {
                throw new ArgumentNullException(nameof(conversionTables));
            } // if

            // A COMPU_METHOD without a COMPU_TAB_REF needs no table and produces no message.
            if (conversionMethod.ConversionTableReference != null) {
                ConversionTableBase conversionTable;
                // There is no separate empty-name branch here. An empty table name can never be in
                // the index, so it falls through to the "not found" error.
                if (conversionTables.TryGetValue(conversionMethod.ConversionTableReference.ConversionTableName, out conversionTable)) {
                    // The stored table may be any of the three kinds. A consumer has to test its
                    // concrete type to know how to apply it.
                    conversionMethod.ConversionTableReference.ConversionTable = conversionTable;
                } else {
                    conversionMethod.ConversionTableReference.ConversionTable = null;
                    AddErrorMessage($"COMPU_METHOD {conversionMethod.Name} COMPU_TAB_REF {conversionMethod.ConversionTableReference.ConversionTableName} not found");
                } // if
            } // if
        }

        /// <summary>
        /// Link cross-references within <paramref name="characteristic"/>.
        /// </summary>
        /// <param name="characteristic">The <see cref="Characteristic"/>.</param>
        /// <param name="axisPoints">The <see cref="AxisPoints"/> index.</param>
        /// <param name="conversionMethods">The <see cref="ConversionMethod"/> index.</param>
        /// <param name="measurements">The <see cref="Measurement"/> index.</param>
        /// <param name="recordLayouts">The <see cref="RecordLayout"/> index.</param>
        /// <exception cref="System.ArgumentNullException">If <paramref name="characteristic"/> is null.</exception>
        protected void Link(Characteristic characteristic, Dictionary<string, AxisPoints> axisPoints, Dictionary<string, ConversionMethod> conversionMethods, Dictionary<string, Measurement> measurements, Dictionary<string, RecordLayout> recordLayouts) {
            // Only the characteristic itself is checked. The index dictionaries are assumed to
            // come from the module pass.
            if (characteristic == null) {
                throw new ArgumentNullException(nameof(characteristic));
            } // if

            // The conversion reference follows the same empty, sentinel or lookup rule as for
            // measurements and axis points.
            if (string.IsNullOrEmpty(characteristic.ConversionName)) {
                characteristic.Conversion = null;
                AddErrorMessage($"CHARACTERISTIC {characteristic.Name}: Conversion/COMPU_METHOD is empty");
            } else if (characteristic.ConversionName == "NO_COMPU_METHOD") {
                characteristic.Conversion = null;
            } else {
                ConversionMethod compuMethod;
                if (conversionMethods.TryGetValue(characteristic.ConversionName, out compuMethod)) {
                    characteristic.Conversion = compuMethod;
                } else {
                    characteristic.Conversion = null;
                    AddErrorMessage($"CHARACTERISTIC {characteristic.Name}: Conversion/COMPU_METHOD {characteristic.ConversionName} not found");
                } // if
            } // if

            // As with AXIS_PTS, a Deposit has no sentinel, so an empty record layout name is
            // always an error.
            if (string.IsNullOrEmpty(characteristic.DepositName)) {
                AddErrorMessage($"CHARACTERISTIC { characteristic.Name}: Deposit/RECORD_LAYOUT is empty");
                characteristic.Deposit = null;
            } else {
                RecordLayout recordLayout;
                if (recordLayouts.TryGetValue(characteristic.DepositName, out recordLayout)) {
                    characteristic.Deposit = recordLayout;
                } else {
                    characteristic.Deposit = null;
                    AddErrorMessage($"CHARACTERISTIC { characteristic.Name}: Deposit/RECORD_LAYOUT { characteristic.DepositName} not found");
                } // if
            } // if

            // Axis descriptions are linked after the characteristic's own references. Each one
            // receives the characteristic only so that its messages can name the owner.
            if (characteristic.AxesDescriptions != null) {
                foreach (AxisDescription axisDescription in characteristic.AxesDescriptions) {
                    // Any AXIS_PTS_REF inside the description is resolved by name against the axis
                    // points index, and the referenced AXIS_PTS is not relinked.
                    Link(axisDescription, characteristic, axisPoints, conversionMethods, measurements);
                } // foreach
            } // if
        }

        /// <summary>
        /// Link cross-references within <paramref name="measurement"/>.
        /// </summary>
        /// <param name="measurement">The <see cref="Measurement"/>.</param>
        /// <param name="conversionMethods">The <see cref="ConversionMethod"/> index.</param>
        /// <exception cref="System.ArgumentNullException">If <paramref name="measurement"/> is null.</exception>
        protected void Link(Measurement measurement, Dictionary<string, ConversionMethod> conversionMethods) {
            // The conversion index is not null-checked here, because the module pass always
            // supplies it.
            if (measurement == null) {
                throw new ArgumentNullException(nameof(measurement));
            } // if

            // NO_COMPU_METHOD marks a measurement whose raw value needs no conversion, so a null
            // Conversion from that branch is intended and draws no message.
            if (string.IsNullOrEmpty(measurement.ConversionName)) {
                measurement.Conversion = null;
                AddErrorMessage($"MEASUREMENT {measurement.Name}: Conversion/COMPU_METHOD is empty");
            } else if (measurement.ConversionName == "NO_COMPU_METHOD") {
                measurement.Conversion = null;
            } else {
                ConversionMethod compuMethod;
                if (conversionMethods.TryGetValue(measurement.ConversionName, out compuMethod)) {
                    measurement.Conversion = compuMethod;
                } else {
                    measurement.Conversion = null;
                    AddErrorMessage($"MEASUREMENT {measurement.Name}: Conversion/COMPU_METHOD {measurement.ConversionName} not found");
                } // if
            } // if
        }

        /// <summary>
        /// Link cross-references within <paramref name="module"/>.
        /// </summary>
        /// <param name="module">The <see cref="Module"/>.</param>
        /// <exception cref="System.ArgumentNullException">If <paramref name="module"/> is null.</exception>
        protected void Link(Module module) {
            // This overload does the real work for one module and may be called directly by a
            // subclass for a single module.
            if (module == null) {
                throw new ArgumentNullException(nameof(module));
            } // if

            // The information message marks the start of the run for each module, so a document
            // with several modules produces it once per module.
            AddInformationMessage(@"Starting ASAP2 link process");

            AddDetailMessage(@"Indexing ASAP2 records");
            // All indexes are built before any linking, because every link step only looks names
            // up in them. As a result, every naming warning is raised before the first link error.
            Dictionary<string, AxisPoints> axisPoints = IndexAxisPoints(module);
            // This characteristic index is used only by the GROUP pass further down.
            Dictionary<string, Characteristic> characters = IndexCharacteristics(module);
            Dictionary<string, ConversionMethod> conversions = IndexConversionMethods(module);
            Dictionary<string, ConversionTableBase> tables = IndexConversionTables(module);
            Dictionary<string, Measurement> measurements = IndexMeasurements(module);
            Dictionary<string, RecordLayout> recordLayouts = IndexRecordLayouts(module);

            // Each pass is skipped when its collection is null or empty, so a module without that
            // record kind emits no detail message for it.
            if (module.AxisPoints != null && module.AxisPoints.Count > 0) {
                AddDetailMessage(@"Linking AXIS_PTS records");
                foreach (AxisPoints currentAxisPoints in module.AxisPoints) {
                    // In the shown code no pass reads a property that another pass sets. Results
                    // therefore do not depend on the order of the passes, although the order of
                    // the messages does.
                    Link(currentAxisPoints, conversions, measurements, recordLayouts);
                } // foreach
            } // if

            if (module.ConversionMethods != null && module.ConversionMethods.Count > 0) {
                AddDetailMessage(@"Linking COMPU_METHOD records");
                foreach (ConversionMethod currentCompuMethod in module.ConversionMethods) {
                    // The COMPU_METHOD pass uses only the merged table index built from the three
                    // table kinds.
                    Link(currentCompuMethod, tables);
                } // foreach
            } // if

            if (module.Measurements != null && module.Measurements.Count > 0) {
                AddDetailMessage(@"Linking MEASUREMENT records");
                foreach (Measurement currentMeasurement in module.Measurements) {
                    // Measurements need only the conversion index, because their single resolved
                    // reference is the COMPU_METHOD.
                    Link(currentMeasurement, conversions);
                } // foreach
            } // if

            if (module.Characteristics != null && module.Characteristics.Count > 0) {
                AddDetailMessage(@"Linking CHARACTERISTIC records");
                foreach (Characteristic currentCharacteristic in module.Characteristics) {
                    // The characteristic pass also links the axis descriptions nested in each
                    // characteristic, which is why it takes four of the indexes.
                    Link(currentCharacteristic, axisPoints, conversions, measurements, recordLayouts);
                } // foreach
            } // if

            // Groups are linked last. They refer to measurements, characteristics and axis points
            // by name, using the indexes built at the start.
            if (module.Groups != null && module.Groups.Count > 0) {
                AddDetailMessage(@"Linking GROUP records");
                foreach (Group currentGroup in module.Groups) {
                    Link(currentGroup, measurements, characters, axisPoints);
                } // foreach
            } // if

            // Completion is reported as a detail message, not as information, although the start
            // was reported as information.
            AddDetailMessage(@"Completed ASAP2 link process");
        }

        /// <summary>
        /// Link cross-references within <paramref name="group"/>.
        /// </summary>
        /// <param name="group">The <see cref="Group"/>.</param>
        /// <param name="measurements">The <see cref="Measurement"/> index.</param>
        /// <param name="characteristics">The <see cref="Characteristic"/> index.</param>
        /// <param name="axisPointsIndex">The <see cref="AxisPoints"/> index.</param>
        protected void Link(Group group, Dictionary<string, Measurement> measurements, Dictionary<string, Characteristic> characteristics, Dictionary<string, AxisPoints> axisPointsIndex) {
            // The group overload does not check its arguments, and an absent REF_MEASUREMENT block
            // leaves the group untouched.
            if (group.ReferencedMeasurement != null) {
                // The resolved list is cleared before it is refilled, so linking the same document
                // twice does not double its entries.
                group.ReferencedMeasurement.Measurements.Clear();
                // Identifiers that do not resolve are skipped, so Measurements can be shorter than
                // Identifiers. For example, Identifiers ["a", "b"] with only "a" indexed gives one
                // entry plus an error for "b".
                foreach (string identifier in group.ReferencedMeasurement.Identifiers) {
                    Measurement measurement;
                    if (measurements.TryGetValue(identifier, out measurement)) {
                        group.ReferencedMeasurement.Measurements.Add(measurement);
                    } else {
                        AddErrorMessage($"GROUP {group.Name}: REF_MEASUREMENT {identifier} not found");
                    } // if
                } // foreach
            } // if

            // A REF_CHARACTERISTIC entry may name either a characteristic or an AXIS_PTS record,
            // so Adjustables holds both types mixed, in identifier order.
            if (group.ReferencedCharacteristic != null) {
                group.ReferencedCharacteristic.Adjustables.Clear();
                foreach (string identifier in group.ReferencedCharacteristic.Identifiers) {
                    Characteristic characteristic;
                    // Characteristics are tried first. A name present in both indexes therefore
                    // resolves to the characteristic, and the AXIS_PTS with that name is never
                    // added.
                    if (characteristics.TryGetValue(identifier, out characteristic)) {
                        group.ReferencedCharacteristic.Adjustables.Add(characteristic);
                        continue;
                    } 

                    // AXIS_PTS records are tried only after the characteristic lookup has failed.
                    AxisPoints axisPoints;
                    if (axisPointsIndex.TryGetValue(identifier, out axisPoints)) {
                        group.ReferencedCharacteristic.Adjustables.Add(axisPoints);
                        continue;
                    } 

                    // This error is reached only when the name is in neither index. The identifier
                    // is then left out of Adjustables, just as in the measurement list.
                    AddErrorMessage($"GROUP {group.Name}: REF_CHARACTERISTIC {identifier} not found");
                } // foreach
            } // if
        }
    }
}
