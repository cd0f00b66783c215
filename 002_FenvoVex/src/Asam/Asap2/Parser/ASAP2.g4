/*
 * ASAP2 (A2L) grammar. Each parser rule builds the FenvoVex.Asam.Asap2 object of its keyword;
 * document returns the whole Asap2Document. IF_DATA and A2ML blocks are lexed as one token each.
 */
grammar ASAP2;

// The type that the lexer gives an /include whose file is not found (ASAP2ErrorListener reports it).
tokens { INCLUDE_NOT_FOUND }

@lexer::members {
	protected System.Collections.Generic.Queue<IToken> pendingTokens = new System.Collections.Generic.Queue<IToken>();

	/// <summary>
	/// The path of the lexed file: included files are looked for beside it, and messages name it.
	/// </summary>
	public string Path { get; set; }

	public override string SourceName => Path ?? string.Empty;

	/// <summary>
	/// Queue the tokens of the included file in place of the directive, or mark it as not found.
	/// </summary>
	private void Include(string name) {
		name = name.Trim().Trim('"');
		string fullPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Path ?? string.Empty) ?? string.Empty, name);
		if (!System.IO.File.Exists(fullPath)) {
			Type = ASAP2Parser.INCLUDE_NOT_FOUND;
			Text = name;
			return;
		} // if
		ASAP2LexerInclude lexer = new ASAP2LexerInclude(new AntlrInputStream(System.IO.File.ReadAllText(fullPath))) { Path = fullPath };
		for (IToken token = lexer.NextToken(); token.Type != Eof; token = lexer.NextToken()) {
			pendingTokens.Enqueue(token);
		} // for
		Skip();
	}
}

@parser::members {
	private static readonly char[] Blanks = { ' ', '\t', '\r', '\n' };

	private static long Long(string text) {
		long value;
		if (text.StartsWith("0x") || text.StartsWith("0X")) {
			long.TryParse(text.Substring(2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out value);
		} else {
			long.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value);
		} // if
		return value;
	}

	private static double Double(string text) {
		double value;
		return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : Long(text);
	}

	private static T Enum<T>(IToken token) where T : struct {
		T value;
		System.Enum.TryParse(token.Text, out value);
		return value;
	}

	private static string[] Names(IList<Ident_tContext> identifiers) {
		string[] names = new string[identifiers.Count];
		for (int i = 0; i < names.Length; i++) {
			names[i] = identifiers[i].ret;
		} // for
		return names;
	}

	/// <summary>
	/// The text of a block token between its keyword and its /end.
	/// </summary>
	private static string Body(string text, string keyword) {
		int start = text.IndexOf(keyword) + keyword.Length;
		return text.Substring(start, text.LastIndexOf("/end") - start).Trim();
	}
}

// ---------------------------------------------------------------- top level

document returns [Asap2Document ret = new Asap2Document { Project = new Project() }]
	: (asap2_version {$ret.Asap2Version = $asap2_version.ret;})?
	  (a2ml_version {$ret.A2mlVersion = $a2ml_version.ret;})?
	  project {$ret.Project = $project.ret;} EOF
	;

asap2_version returns [Asap2Version ret = new Asap2Version()]
	: 'ASAP2_VERSION' v=int_t u=int_t {$ret.Version = $v.ret; $ret.Upgrade = $u.ret;}
	;

a2ml_version returns [A2mlVersion ret = new A2mlVersion()]
	: 'A2ML_VERSION' v=int_t u=int_t {$ret.Version = $v.ret; $ret.Upgrade = $u.ret;}
	;

project returns [Project ret = new Project()]
	: BEGIN 'PROJECT' ident_t string_t {$ret.Name = $ident_t.ret; $ret.LongIdentifier = $string_t.ret;}
	  ( project_header {$ret.Header = $project_header.ret;}
	  | module {$ret.Modules.Add($module.ret);}
	  )* END 'PROJECT'
	;

project_header returns [Header ret = new Header()]
	: BEGIN 'HEADER' string_t {$ret.Comment = $string_t.ret;}
	  ( version {$ret.Version = $version.ret;}
	  | project_no {$ret.ProjectNumber = $project_no.ret;}
	  )* END 'HEADER'
	;

version returns [Version ret = new Version()]
	: 'VERSION' string_t {$ret.VersionIdentifier = $string_t.ret;}
	;

project_no returns [ProjectNumber ret = new ProjectNumber()]
	: 'PROJECT_NO' ident_t {$ret.Number = $ident_t.ret;}
	;

module returns [Module ret = new Module()]
	: BEGIN 'MODULE' ident_t string_t {$ret.Name = $ident_t.ret; $ret.LongIdentifier = $string_t.ret;}
	  ( a2ml {$ret.A2ml = $a2ml.ret;}
	  | mod_par {$ret.ModuleParameters = $mod_par.ret;}
	  | mod_common {$ret.ModuleCommon = $mod_common.ret;}
	  | if_data {$ret.InterfaceData.Add($if_data.ret);}
	  | characteristic {$ret.Characteristics.Add($characteristic.ret);}
	  | axis_pts {$ret.AxisPoints.Add($axis_pts.ret);}
	  | measurement {$ret.Measurements.Add($measurement.ret);}
	  | compu_method {$ret.ConversionMethods.Add($compu_method.ret);}
	  | compu_tab {$ret.ConversionTables.Add($compu_tab.ret);}
	  | compu_vtab {$ret.VerbalConversionTables.Add($compu_vtab.ret);}
	  | compu_vtab_range {$ret.VerbalRangeConversionTables.Add($compu_vtab_range.ret);}
	  | function {$ret.Functions.Add($function.ret);}
	  | group {$ret.Groups.Add($group.ret);}
	  | record_layout {$ret.RecordLayouts.Add($record_layout.ret);}
	  | variant_coding {$ret.VariantCoding = $variant_coding.ret;}
	  | frame {$ret.Frame = $frame.ret;}
	  | user_rights {$ret.UserRights.Add($user_rights.ret);}
	  | unit {$ret.Units.Add($unit.ret);}
	  )* END 'MODULE'
	;

a2ml returns [A2ml ret = new A2ml()]
	: A2ML_BLOCK {$ret.FormatSpecification = Body($A2ML_BLOCK.text, "A2ML");}
	;

if_data returns [InterfaceData ret = new InterfaceData()]
	: IF_DATA_BLOCK {
		string body = Body($IF_DATA_BLOCK.text, "IF_DATA");
		int end = body.IndexOfAny(Blanks);
		$ret.Name = end < 0 ? body : body.Substring(0, end);
		$ret.Content = end < 0 ? string.Empty : body.Substring(end).Trim();
	}
	;

// ---------------------------------------------------------------- MOD_PAR

mod_par returns [ModuleParameters ret = new ModuleParameters()]
	: BEGIN 'MOD_PAR' string_t {$ret.Comment = $string_t.ret;}
	  ( version {$ret.Version = $version.ret;}
	  | addr_epk {$ret.EpromAddresses.Add($addr_epk.ret);}
	  | epk {$ret.EpromIdentifier = $epk.ret;}
	  | supplier {$ret.Supplier = $supplier.ret;}
	  | customer {$ret.Customer = $customer.ret;}
	  | customer_no {$ret.CustomerNumber = $customer_no.ret;}
	  | user {$ret.User = $user.ret;}
	  | phone_no {$ret.PhoneNumber = $phone_no.ret;}
	  | ecu {$ret.Ecu = $ecu.ret;}
	  | cpu_type {$ret.CpuType = $cpu_type.ret;}
	  | no_of_interfaces {$ret.NumberOfInterfaces = $no_of_interfaces.ret;}
	  | ecu_calibration_offset {$ret.EcuCalibrationOffset = $ecu_calibration_offset.ret;}
	  | calibration_method {$ret.CalibrationMethods.Add($calibration_method.ret);}
	  | memory_layout {$ret.MemoryLayouts.Add($memory_layout.ret);}
	  | memory_segment {$ret.MemorySegments.Add($memory_segment.ret);}
	  | system_constant {$ret.SystemConstants.Add($system_constant.ret);}
	  )* END 'MOD_PAR'
	;

addr_epk returns [EpromAddress ret = new EpromAddress()] : 'ADDR_EPK' long_t {$ret.Address = $long_t.ret;} ;
epk returns [EpromIdentifier ret = new EpromIdentifier()] : 'EPK' string_t {$ret.Identifier = $string_t.ret;} ;
supplier returns [Supplier ret = new Supplier()] : 'SUPPLIER' string_t {$ret.Manufacturer = $string_t.ret;} ;
customer returns [Customer ret = new Customer()] : 'CUSTOMER' string_t {$ret.CustomerName = $string_t.ret;} ;
customer_no returns [CustomerNumber ret = new CustomerNumber()] : 'CUSTOMER_NO' string_t {$ret.Number = $string_t.ret;} ;
user returns [User ret = new User()] : 'USER' string_t {$ret.UserName = $string_t.ret;} ;
phone_no returns [PhoneNumber ret = new PhoneNumber()] : 'PHONE_NO' string_t {$ret.Number = $string_t.ret;} ;
ecu returns [Ecu ret = new Ecu()] : 'ECU' string_t {$ret.ControlUnit = $string_t.ret;} ;
cpu_type returns [CpuType ret = new CpuType()] : 'CPU_TYPE' string_t {$ret.Cpu = $string_t.ret;} ;
no_of_interfaces returns [NumberOfInterfaces ret = new NumberOfInterfaces()] : 'NO_OF_INTERFACES' int_t {$ret.Number = $int_t.ret;} ;
ecu_calibration_offset returns [EcuCalibrationOffset ret = new EcuCalibrationOffset()] : 'ECU_CALIBRATION_OFFSET' long_t {$ret.Offset = $long_t.ret;} ;

calibration_method returns [CalibrationMethod ret = new CalibrationMethod()]
	: BEGIN 'CALIBRATION_METHOD' string_t long_t {$ret.Method = $string_t.ret; $ret.Version = $long_t.ret;}
	  (calibration_handle {$ret.CalibrationHandles.Add($calibration_handle.ret);})* END 'CALIBRATION_METHOD'
	;

calibration_handle returns [CalibrationHandle ret = new CalibrationHandle()]
	: BEGIN 'CALIBRATION_HANDLE' (long_t {$ret.Handles.Add($long_t.ret);})* END 'CALIBRATION_HANDLE'
	;

memory_layout returns [MemoryLayout ret = new MemoryLayout()]
	: BEGIN 'MEMORY_LAYOUT' memory_layout_prgtype a=long_t s=long_t o1=long_t o2=long_t o3=long_t o4=long_t o5=long_t {
		$ret.ProgramType = $memory_layout_prgtype.ret; $ret.Address = $a.ret; $ret.Size = $s.ret;
		$ret.Offset1 = $o1.ret; $ret.Offset2 = $o2.ret; $ret.Offset3 = $o3.ret; $ret.Offset4 = $o4.ret; $ret.Offset5 = $o5.ret;
	  } (if_data {$ret.InterfaceData.Add($if_data.ret);})* END 'MEMORY_LAYOUT'
	;

memory_segment returns [MemorySegment ret = new MemorySegment()]
	: BEGIN 'MEMORY_SEGMENT' ident_t string_t memory_segment_prgtype memorytype attrtype a=long_t s=long_t o1=long_t o2=long_t o3=long_t o4=long_t o5=long_t {
		$ret.Name = $ident_t.ret; $ret.LongIdentifier = $string_t.ret; $ret.ProgramType = $memory_segment_prgtype.ret;
		$ret.MemoryType = $memorytype.ret; $ret.Attribute = $attrtype.ret; $ret.Address = $a.ret; $ret.Size = $s.ret;
		$ret.Offset1 = $o1.ret; $ret.Offset2 = $o2.ret; $ret.Offset3 = $o3.ret; $ret.Offset4 = $o4.ret; $ret.Offset5 = $o5.ret;
	  } (if_data {$ret.InterfaceData.Add($if_data.ret);})* END 'MEMORY_SEGMENT'
	;

system_constant returns [SystemConstant ret = new SystemConstant()]
	: 'SYSTEM_CONSTANT' n=string_t v=string_t {$ret.Name = $n.ret; $ret.Value = $v.ret;}
	;

// ---------------------------------------------------------------- MOD_COMMON

mod_common returns [ModuleCommon ret = new ModuleCommon()]
	: BEGIN 'MOD_COMMON' string_t {$ret.Comment = $string_t.ret;}
	  ( s_rec_layout {$ret.StandardRecordLayout = $s_rec_layout.ret;}
	  | deposit {$ret.Deposit = $deposit.ret;}
	  | byte_order {$ret.ByteOrder = $byte_order.ret;}
	  | data_size {$ret.DataSize = $data_size.ret;}
	  | alignment_byte {$ret.ByteAlignment = $alignment_byte.ret;}
	  | alignment_word {$ret.WordAlignment = $alignment_word.ret;}
	  | alignmenlong_t {$ret.LongAlignment = $alignmenlong_t.ret;}
	  | alignmenfloat_t32_ieee {$ret.Float32Alignment = $alignmenfloat_t32_ieee.ret;}
	  | alignmenfloat_t64_ieee {$ret.Float64Alignment = $alignmenfloat_t64_ieee.ret;}
	  )* END 'MOD_COMMON'
	;

s_rec_layout returns [StandardRecordLayout ret = new StandardRecordLayout()] : 'S_REC_LAYOUT' ident_t {$ret.Name = $ident_t.ret;} ;
deposit returns [DepositMode ret = new DepositMode()] : 'DEPOSIT' depmode {$ret.Mode = $depmode.ret;} ;
byte_order returns [ByteOrder ret = new ByteOrder()] : 'BYTE_ORDER' byteorder {$ret.Order = $byteorder.ret;} ;
data_size returns [DataSize ret = new DataSize()] : 'DATA_SIZE' int_t {$ret.Size = $int_t.ret;} ;
alignment_byte returns [ByteAlignment ret = new ByteAlignment()] : 'ALIGNMENT_BYTE' int_t {$ret.AlignmentBorder = $int_t.ret;} ;
alignment_word returns [WordAlignment ret = new WordAlignment()] : 'ALIGNMENT_WORD' int_t {$ret.AlignmentBorder = $int_t.ret;} ;
alignmenlong_t returns [LongAlignment ret = new LongAlignment()] : 'ALIGNMENT_LONG' int_t {$ret.AlignmentBorder = $int_t.ret;} ;
alignmenfloat_t32_ieee returns [Float32Alignment ret = new Float32Alignment()] : 'ALIGNMENT_FLOAT32_IEEE' int_t {$ret.AlignmentBorder = $int_t.ret;} ;
alignmenfloat_t64_ieee returns [Float64Alignment ret = new Float64Alignment()] : 'ALIGNMENT_FLOAT64_IEEE' int_t {$ret.AlignmentBorder = $int_t.ret;} ;

// ---------------------------------------------------------------- MEASUREMENT

measurement returns [Measurement ret = new Measurement()]
	: BEGIN 'MEASUREMENT' n=ident_t string_t datatype c=ident_t int_t a=float_t l=float_t u=float_t {
		$ret.Name = $n.ret; $ret.LongIdentifier = $string_t.ret; $ret.DataType = $datatype.ret; $ret.ConversionName = $c.ret;
		$ret.Resolution = $int_t.ret; $ret.Accuracy = $a.ret; $ret.LowerLimit = $l.ret; $ret.UpperLimit = $u.ret;
	  }
	  ( annotation {$ret.Annotations.Add($annotation.ret);}
	  | array_size {$ret.ArraySize = $array_size.ret;}
	  | bit_mask {$ret.BitMask = $bit_mask.ret;}
	  | bit_operation {$ret.BitOperation = $bit_operation.ret;}
	  | byte_order {$ret.ByteOrder = $byte_order.ret;}
	  | display_identifier {$ret.DisplayIdentifier = $display_identifier.ret;}
	  | ecu_address {$ret.EcuAddress = $ecu_address.ret;}
	  | ecu_address_extension {$ret.EcuAddressExtension = $ecu_address_extension.ret;}
	  | error_mask {$ret.ErrorMask = $error_mask.ret;}
	  | format {$ret.Format = $format.ret;}
	  | function_list {$ret.FunctionList = $function_list.ret;}
	  | if_data {$ret.InterfaceData.Add($if_data.ret);}
	  | matrix_dim {$ret.MatrixDimensions = $matrix_dim.ret;}
	  | max_refresh {$ret.MaximumRefreshRate = $max_refresh.ret;}
	  | read_write {$ret.ReadWrite = $read_write.ret;}
	  | ref_memory_segment {$ret.MemorySegmentReference = $ref_memory_segment.ret;}
	  | virtual_k {$ret.Virtual = $virtual_k.ret;}
	  )* END 'MEASUREMENT'
	;

array_size returns [ArraySize ret = new ArraySize()] : 'ARRAY_SIZE' int_t {$ret.Number = $int_t.ret;} ;
bit_mask returns [BitMask ret = new BitMask()] : 'BIT_MASK' long_t {$ret.Mask = $long_t.ret;} ;

bit_operation returns [BitOperation ret = new BitOperation()]
	: BEGIN 'BIT_OPERATION'
	  ( left_shift {$ret.LeftShift = $left_shift.ret;}
	  | right_shift {$ret.RightShift = $right_shift.ret;}
	  | sign_extend {$ret.SignExtend = $sign_extend.ret;}
	  )* END 'BIT_OPERATION'
	;

left_shift returns [LeftShift ret = new LeftShift()] : 'LEFT_SHIFT' long_t {$ret.BitCount = $long_t.ret;} ;
right_shift returns [RightShift ret = new RightShift()] : 'RIGHT_SHIFT' long_t {$ret.BitCount = $long_t.ret;} ;
sign_extend returns [SignExtend ret = new SignExtend()] : 'SIGN_EXTEND' ;
display_identifier returns [DisplayIdentifier ret = new DisplayIdentifier()] : 'DISPLAY_IDENTIFIER' ident_t {$ret.DisplayName = $ident_t.ret;} ;
ecu_address returns [EcuAddress ret = new EcuAddress()] : 'ECU_ADDRESS' long_t {$ret.Address = $long_t.ret;} ;
ecu_address_extension returns [EcuAddressExtension ret = new EcuAddressExtension()] : 'ECU_ADDRESS_EXTENSION' int_t {$ret.Extension = $int_t.ret;} ;
error_mask returns [ErrorMask ret = new ErrorMask()] : 'ERROR_MASK' long_t {$ret.Mask = $long_t.ret;} ;
format returns [Format ret = new Format()] : 'FORMAT' string_t {$ret.FormatString = $string_t.ret;} ;

function_list returns [FunctionList ret = new FunctionList()]
	: BEGIN 'FUNCTION_LIST' (ident_t {$ret.Names.Add($ident_t.ret);})* END 'FUNCTION_LIST'
	;

matrix_dim returns [MatrixDimensions ret = new MatrixDimensions()]
	: 'MATRIX_DIM' x=int_t {$ret.XDimension = $x.ret;} (y=int_t {$ret.YDimension = $y.ret;} (z=int_t {$ret.ZDimension = $z.ret;})?)?
	;

max_refresh returns [MaximumRefreshRate ret = new MaximumRefreshRate()]
	: 'MAX_REFRESH' int_t long_t {$ret.ScalingUnit = $int_t.ret; $ret.Rate = $long_t.ret;}
	;

read_write returns [ReadWrite ret = new ReadWrite()] : 'READ_WRITE' ;
ref_memory_segment returns [MemorySegmentReference ret = new MemorySegmentReference()] : 'REF_MEMORY_SEGMENT' ident_t {$ret.Name = $ident_t.ret;} ;

virtual_k returns [Virtual ret = new Virtual()]
	: BEGIN 'VIRTUAL' (i+=ident_t)* END 'VIRTUAL' {$ret.Names = Names($i);}
	;

annotation returns [Annotation ret = new Annotation()]
	: BEGIN 'ANNOTATION'
	  ( annotation_label {$ret.AnnotationLabel = $annotation_label.ret;}
	  | annotation_origin {$ret.AnnotationOrigin = $annotation_origin.ret;}
	  | annotation_text {$ret.AnnotationText = $annotation_text.ret;}
	  )* END 'ANNOTATION'
	;

annotation_label returns [AnnotationLabel ret = new AnnotationLabel()] : 'ANNOTATION_LABEL' string_t {$ret.Label = $string_t.ret;} ;
annotation_origin returns [AnnotationOrigin ret = new AnnotationOrigin()] : 'ANNOTATION_ORIGIN' string_t {$ret.Origin = $string_t.ret;} ;

annotation_text returns [AnnotationText ret = new AnnotationText()]
	: BEGIN 'ANNOTATION_TEXT' (string_t {$ret.Text.Add($string_t.ret);})* END 'ANNOTATION_TEXT'
	;

// ---------------------------------------------------------------- CHARACTERISTIC, AXIS_DESCR, AXIS_PTS

characteristic returns [Characteristic ret = new Characteristic()]
	: BEGIN 'CHARACTERISTIC' n=ident_t string_t chartype long_t d=ident_t m=float_t c=ident_t l=float_t u=float_t {
		$ret.Name = $n.ret; $ret.LongIdentifier = $string_t.ret; $ret.Type = $chartype.ret; $ret.Address = $long_t.ret;
		$ret.DepositName = $d.ret; $ret.MaximumDifference = $m.ret; $ret.ConversionName = $c.ret; $ret.LowerLimit = $l.ret; $ret.UpperLimit = $u.ret;
	  }
	  ( annotation {$ret.Annotations.Add($annotation.ret);}
	  | axis_descr {$ret.AxesDescriptions.Add($axis_descr.ret);}
	  | bit_mask {$ret.BitMask = $bit_mask.ret;}
	  | byte_order {$ret.ByteOrder = $byte_order.ret;}
	  | calibration_access {$ret.CalibrationAccess = $calibration_access.ret;}
	  | comparison_quantity {$ret.ComparisonQuantity = $comparison_quantity.ret;}
	  | dependent_characteristic {$ret.DependentCharacteristic = $dependent_characteristic.ret;}
	  | display_identifier {$ret.DisplayIdentifier = $display_identifier.ret;}
	  | ecu_address_extension {$ret.EcuAddressExtension = $ecu_address_extension.ret;}
	  | extended_limits {$ret.ExtendedLimits = $extended_limits.ret;}
	  | format {$ret.Format = $format.ret;}
	  | function_list {$ret.FunctionList = $function_list.ret;}
	  | guard_rails {$ret.GuardRails = $guard_rails.ret;}
	  | if_data {$ret.InterfaceData.Add($if_data.ret);}
	  | map_list {$ret.MapList = $map_list.ret;}
	  | matrix_dim {$ret.MatrixDimensions = $matrix_dim.ret;}
	  | max_refresh {$ret.MaximumRefreshRate = $max_refresh.ret;}
	  | number {$ret.Number = $number.ret;}
	  | read_only {$ret.ReadOnly = $read_only.ret;}
	  | ref_memory_segment {$ret.MemorySegmentReference = $ref_memory_segment.ret;}
	  | virtual_characteristic {$ret.VirtualCharacteristic = $virtual_characteristic.ret;}
	  )* END 'CHARACTERISTIC'
	;

axis_descr returns [AxisDescription ret = new AxisDescription()]
	: BEGIN 'AXIS_DESCR' attribute q=ident_t c=ident_t int_t l=float_t u=float_t {
		$ret.Attribute = $attribute.ret; $ret.InputQuantityName = $q.ret; $ret.ConversionName = $c.ret;
		$ret.MaximumAxisPoints = $int_t.ret; $ret.LowerLimit = $l.ret; $ret.UpperLimit = $u.ret;
	  }
	  ( annotation {$ret.Annotations.Add($annotation.ret);}
	  | axis_pts_ref {$ret.AxisPointsReference = $axis_pts_ref.ret;}
	  | byte_order {$ret.ByteOrder = $byte_order.ret;}
	  | curve_axis_ref {$ret.CurveAxisReference = $curve_axis_ref.ret;}
	  | deposit {$ret.Deposit = $deposit.ret;}
	  | extended_limits {$ret.ExtendedLimits = $extended_limits.ret;}
	  | fix_axis_par {$ret.FixedAxisParameters = $fix_axis_par.ret;}
	  | fix_axis_par_dist {$ret.FixedAxisParametersDistance = $fix_axis_par_dist.ret;}
	  | fix_axis_par_list {$ret.FixedAxisParametersList = $fix_axis_par_list.ret;}
	  | format {$ret.Format = $format.ret;}
	  | max_grad {$ret.MaximumGradient = $max_grad.ret;}
	  | monotony {$ret.Monotonicity = $monotony.ret;}
	  | read_only {$ret.ReadOnly = $read_only.ret;}
	  )* END 'AXIS_DESCR'
	;

axis_pts returns [AxisPoints ret = new AxisPoints()]
	: BEGIN 'AXIS_PTS' n=ident_t string_t long_t q=ident_t d=ident_t m=float_t c=ident_t int_t l=float_t u=float_t {
		$ret.Name = $n.ret; $ret.LongIdentifier = $string_t.ret; $ret.Address = $long_t.ret; $ret.InputQuantityName = $q.ret;
		$ret.DepositName = $d.ret; $ret.MaximumDifference = $m.ret; $ret.ConversionName = $c.ret;
		$ret.MaximumAxisPoints = $int_t.ret; $ret.LowerLimit = $l.ret; $ret.UpperLimit = $u.ret;
	  }
	  ( annotation {$ret.Annotations.Add($annotation.ret);}
	  | byte_order {$ret.ByteOrder = $byte_order.ret;}
	  | calibration_access {$ret.CalibrationAccess = $calibration_access.ret;}
	  | deposit {$ret.DepositMode = $deposit.ret;}
	  | display_identifier {$ret.DisplayIdentifier = $display_identifier.ret;}
	  | ecu_address_extension {$ret.EcuAddressExtension = $ecu_address_extension.ret;}
	  | extended_limits {$ret.ExtendedLimits = $extended_limits.ret;}
	  | format {$ret.Format = $format.ret;}
	  | function_list {$ret.FunctionList = $function_list.ret;}
	  | guard_rails {$ret.GuardRails = $guard_rails.ret;}
	  | if_data {$ret.InterfaceData.Add($if_data.ret);}
	  | read_only {$ret.ReadOnly = $read_only.ret;}
	  | ref_memory_segment {$ret.MemorySegmentReference = $ref_memory_segment.ret;}
	  )* END 'AXIS_PTS'
	;

axis_pts_ref returns [AxisPointsReference ret = new AxisPointsReference()] : 'AXIS_PTS_REF' ident_t {$ret.AxisPointsName = $ident_t.ret;} ;
calibration_access returns [CalibrationAccess ret = new CalibrationAccess()] : 'CALIBRATION_ACCESS' caltype {$ret.Type = $caltype.ret;} ;
comparison_quantity returns [ComparisonQuantity ret = new ComparisonQuantity()] : 'COMPARISON_QUANTITY' ident_t {$ret.Name = $ident_t.ret;} ;
curve_axis_ref returns [CurveAxisReference ret = new CurveAxisReference()] : 'CURVE_AXIS_REF' ident_t {$ret.CurveAxisName = $ident_t.ret;} ;

dependent_characteristic returns [DependentCharacteristic ret = new DependentCharacteristic()]
	: BEGIN 'DEPENDENT_CHARACTERISTIC' string_t {$ret.Formula = $string_t.ret;}
	  (ident_t {$ret.Characteristics.Add($ident_t.ret);})* END 'DEPENDENT_CHARACTERISTIC'
	;

extended_limits returns [ExtendedLimits ret = new ExtendedLimits()]
	: 'EXTENDED_LIMITS' l=float_t u=float_t {$ret.LowerLimit = $l.ret; $ret.UpperLimit = $u.ret;}
	;

fix_axis_par returns [FixedAxisParameters ret = new FixedAxisParameters()]
	: 'FIX_AXIS_PAR' o=int_t s=int_t n=int_t {$ret.Offset = $o.ret; $ret.Shift = $s.ret; $ret.NumberOfAxisPoints = $n.ret;}
	;

fix_axis_par_dist returns [FixedAxisParametersDistance ret = new FixedAxisParametersDistance()]
	: 'FIX_AXIS_PAR_DIST' o=int_t d=int_t n=int_t {$ret.Offset = $o.ret; $ret.Distance = $d.ret; $ret.NumberOfAxisPoints = $n.ret;}
	;

fix_axis_par_list returns [FixedAxisParametersList ret = new FixedAxisParametersList()]
	: BEGIN 'FIX_AXIS_PAR_LIST' (float_t {$ret.Values.Add($float_t.ret);})* END 'FIX_AXIS_PAR_LIST'
	;

guard_rails returns [GuardRails ret = new GuardRails()] : 'GUARD_RAILS' ;

map_list returns [MapList ret = new MapList()]
	: BEGIN 'MAP_LIST' (ident_t {$ret.Names.Add($ident_t.ret);})* END 'MAP_LIST'
	;

max_grad returns [MaximumGradient ret = new MaximumGradient()] : 'MAX_GRAD' float_t {$ret.Gradient = $float_t.ret;} ;
monotony returns [Monotonicity ret = new Monotonicity()] : 'MONOTONY' montype {$ret.AxisMonotonicity = $montype.ret;} ;
number returns [Number ret = new Number()] : 'NUMBER' int_t {$ret.NumberProperty = $int_t.ret;} ;
read_only returns [ReadOnly ret = new ReadOnly()] : 'READ_ONLY' ;

virtual_characteristic returns [VirtualCharacteristic ret = new VirtualCharacteristic()]
	: BEGIN 'VIRTUAL_CHARACTERISTIC' string_t (i+=ident_t)* END 'VIRTUAL_CHARACTERISTIC' {$ret.Formula = $string_t.ret; $ret.Identifiers = Names($i);}
	;

// ---------------------------------------------------------------- COMPU_METHOD, COMPU_TAB, COMPU_VTAB, COMPU_VTAB_RANGE

compu_method returns [ConversionMethod ret = new ConversionMethod()]
	: BEGIN 'COMPU_METHOD' ident_t d=string_t convtype f=string_t u=string_t {
		$ret.Name = $ident_t.ret; $ret.LongIdentifier = $d.ret; $ret.ConversionType = $convtype.ret; $ret.Format = $f.ret; $ret.Unit = $u.ret;
	  }
	  ( coeffs {$ret.Coefficients = $coeffs.ret;}
	  | compu_tab_ref {$ret.ConversionTableReference = $compu_tab_ref.ret;}
	  | formula {$ret.Formula = $formula.ret;}
	  | ref_unit {$ret.UnitReference = $ref_unit.ret;}
	  )* END 'COMPU_METHOD'
	;

coeffs returns [Coefficients ret = new Coefficients()]
	: 'COEFFS' a=float_t b=float_t c=float_t d=float_t e=float_t f=float_t {
		$ret.A = $a.ret; $ret.B = $b.ret; $ret.C = $c.ret; $ret.D = $d.ret; $ret.E = $e.ret; $ret.F = $f.ret;
	  }
	;

compu_tab_ref returns [ConversionTableReference ret = new ConversionTableReference()] : 'COMPU_TAB_REF' ident_t {$ret.ConversionTableName = $ident_t.ret;} ;

formula returns [Formula ret = new Formula()]
	: BEGIN 'FORMULA' string_t {$ret.Fx = $string_t.ret;} (formula_inv {$ret.InverseFormula = $formula_inv.ret;})? END 'FORMULA'
	;

formula_inv returns [InverseFormula ret = new InverseFormula()] : 'FORMULA_INV' string_t {$ret.Gx = $string_t.ret;} ;
ref_unit returns [UnitReference ret = new UnitReference()] : 'REF_UNIT' ident_t {$ret.UnitName = $ident_t.ret;} ;

compu_tab returns [ConversionTable ret = new ConversionTable()]
	: BEGIN 'COMPU_TAB' ident_t string_t convtype int_t {$ret.Name = $ident_t.ret; $ret.LongIdentifier = $string_t.ret; $ret.ConversionType = $convtype.ret;}
	  (i=float_t o=float_t {$ret.Values.Add(new ConversionTableValuePair { Input = $i.ret, Output = $o.ret });})*
	  (default_value {$ret.DefaultValue = $default_value.ret;})? END 'COMPU_TAB'
	;

compu_vtab returns [VerbalConversionTable ret = new VerbalConversionTable()]
	: BEGIN 'COMPU_VTAB' ident_t d=string_t convtype int_t {$ret.Name = $ident_t.ret; $ret.LongIdentifier = $d.ret; $ret.ConversionType = $convtype.ret;}
	  (float_t o=string_t {$ret.Values.Add(new VerbalConversionTableValuePair { Input = $float_t.ret, Output = $o.ret });})*
	  (default_value {$ret.DefaultValue = $default_value.ret;})? END 'COMPU_VTAB'
	;

compu_vtab_range returns [VerbalRangeConversionTable ret = new VerbalRangeConversionTable()]
	: BEGIN 'COMPU_VTAB_RANGE' ident_t d=string_t int_t {$ret.Name = $ident_t.ret; $ret.LongIdentifier = $d.ret;}
	  (l=float_t u=float_t o=string_t {$ret.Values.Add(new VerbalRangeConversionTableValueTriple { InputMinimum = $l.ret, InputMaximum = $u.ret, Output = $o.ret });})*
	  (default_value {$ret.DefaultValue = $default_value.ret;})? END 'COMPU_VTAB_RANGE'
	;

default_value returns [DefaultValue ret = new DefaultValue()] : 'DEFAULT_VALUE' string_t {$ret.DisplayString = $string_t.ret;} ;

// ---------------------------------------------------------------- RECORD_LAYOUT

record_layout returns [RecordLayout ret = new RecordLayout()]
	: BEGIN 'RECORD_LAYOUT' ident_t {$ret.Name = $ident_t.ret;}
	  ( fnc_values {$ret.FunctionValues = $fnc_values.ret;}
	  | identification {$ret.Identification = $identification.ret;}
	  | axis_pts_x {$ret.AxisPointsX = $axis_pts_x.ret;}
	  | axis_pts_y {$ret.AxisPointsY = $axis_pts_y.ret;}
	  | axis_pts_z {$ret.AxisPointsZ = $axis_pts_z.ret;}
	  | axis_rescale_x {$ret.AxisRescaleX = $axis_rescale_x.ret;}
	  | axis_rescale_y {$ret.AxisRescaleY = $axis_rescale_y.ret;}
	  | axis_rescale_z {$ret.AxisRescaleZ = $axis_rescale_z.ret;}
	  | no_axis_pts_x {$ret.NumberOfAxisPointsX = $no_axis_pts_x.ret;}
	  | no_axis_pts_y {$ret.NumberOfAxisPointsY = $no_axis_pts_y.ret;}
	  | no_axis_pts_z {$ret.NumberOfAxisPointsZ = $no_axis_pts_z.ret;}
	  | no_rescale_x {$ret.NumberOfRescaleAxisPointsX = $no_rescale_x.ret;}
	  | no_rescale_y {$ret.NumberOfRescaleAxisPointsY = $no_rescale_y.ret;}
	  | no_rescale_z {$ret.NumberOfRescaleAxisPointsZ = $no_rescale_z.ret;}
	  | fix_no_axis_pts_x {$ret.FixedNumberOfAxisPointsX = $fix_no_axis_pts_x.ret;}
	  | fix_no_axis_pts_y {$ret.FixedNumberOfAxisPointsY = $fix_no_axis_pts_y.ret;}
	  | fix_no_axis_pts_z {$ret.FixedNumberOfAxisPointsZ = $fix_no_axis_pts_z.ret;}
	  | src_addr_x {$ret.SourceAddressX = $src_addr_x.ret;}
	  | src_addr_y {$ret.SourceAddressY = $src_addr_y.ret;}
	  | src_addr_z {$ret.SourceAddressZ = $src_addr_z.ret;}
	  | rip_addr_x {$ret.ResultOfInterpolationAddressX = $rip_addr_x.ret;}
	  | rip_addr_y {$ret.ResultOfInterpolationAddressY = $rip_addr_y.ret;}
	  | rip_addr_z {$ret.ResultOfInterpolationAddressZ = $rip_addr_z.ret;}
	  | rip_addr_w {$ret.ResultOfInterpolationAddressW = $rip_addr_w.ret;}
	  | shift_op_x {$ret.ShiftOperandX = $shift_op_x.ret;}
	  | shift_op_y {$ret.ShiftOperandY = $shift_op_y.ret;}
	  | shift_op_z {$ret.ShiftOperandZ = $shift_op_z.ret;}
	  | offset_x {$ret.OffsetX = $offset_x.ret;}
	  | offset_y {$ret.OffsetY = $offset_y.ret;}
	  | offset_z {$ret.OffsetZ = $offset_z.ret;}
	  | dist_op_x {$ret.DistanceOperandX = $dist_op_x.ret;}
	  | dist_op_y {$ret.DistanceOperandY = $dist_op_y.ret;}
	  | dist_op_z {$ret.DistanceOperandZ = $dist_op_z.ret;}
	  | reserved {$ret.Reserves.Add($reserved.ret);}
	  | alignment_byte {$ret.ByteAlignment = $alignment_byte.ret;}
	  | alignment_word {$ret.WordAlignment = $alignment_word.ret;}
	  | alignmenlong_t {$ret.LongAlignment = $alignmenlong_t.ret;}
	  | alignmenfloat_t32_ieee {$ret.Float32Alignment = $alignmenfloat_t32_ieee.ret;}
	  | alignmenfloat_t64_ieee {$ret.Float64Alignment = $alignmenfloat_t64_ieee.ret;}
	  )* END 'RECORD_LAYOUT'
	;

fnc_values returns [FunctionValues ret = new FunctionValues()]
	: 'FNC_VALUES' int_t datatype indexmode addrtype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret; $ret.IndexMode = $indexmode.ret; $ret.AddressType = $addrtype.ret;}
	;

identification returns [Identification ret = new Identification()] : 'IDENTIFICATION' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;

axis_pts_x returns [AxisPointsX ret = new AxisPointsX()]
	: 'AXIS_PTS_X' int_t datatype indexorder addrtype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret; $ret.IndexIncrement = $indexorder.ret; $ret.AddressType = $addrtype.ret;}
	;

axis_pts_y returns [AxisPointsY ret = new AxisPointsY()]
	: 'AXIS_PTS_Y' int_t datatype indexorder addrtype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret; $ret.IndexIncrement = $indexorder.ret; $ret.AddressType = $addrtype.ret;}
	;

axis_pts_z returns [AxisPointsZ ret = new AxisPointsZ()]
	: 'AXIS_PTS_Z' int_t datatype indexorder addrtype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret; $ret.IndexIncrement = $indexorder.ret; $ret.AddressType = $addrtype.ret;}
	;

axis_rescale_x returns [AxisRescaleX ret = new AxisRescaleX()]
	: 'AXIS_RESCALE_X' p=int_t datatype m=int_t indexorder addrtype {$ret.Position = $p.ret; $ret.DataType = $datatype.ret; $ret.MaximumNumberOfRescalePairs = $m.ret; $ret.IndexIncrement = $indexorder.ret; $ret.AddressType = $addrtype.ret;}
	;

axis_rescale_y returns [AxisRescaleY ret = new AxisRescaleY()]
	: 'AXIS_RESCALE_Y' p=int_t datatype m=int_t indexorder addrtype {$ret.Position = $p.ret; $ret.DataType = $datatype.ret; $ret.MaximumNumberOfRescalePairs = $m.ret; $ret.IndexIncrement = $indexorder.ret; $ret.AddressType = $addrtype.ret;}
	;

axis_rescale_z returns [AxisRescaleZ ret = new AxisRescaleZ()]
	: 'AXIS_RESCALE_Z' p=int_t datatype m=int_t indexorder addrtype {$ret.Position = $p.ret; $ret.DataType = $datatype.ret; $ret.MaximumNumberOfRescalePairs = $m.ret; $ret.IndexIncrement = $indexorder.ret; $ret.AddressType = $addrtype.ret;}
	;

no_axis_pts_x returns [NumberOfAxisPointsX ret = new NumberOfAxisPointsX()] : 'NO_AXIS_PTS_X' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
no_axis_pts_y returns [NumberOfAxisPointsY ret = new NumberOfAxisPointsY()] : 'NO_AXIS_PTS_Y' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
no_axis_pts_z returns [NumberOfAxisPointsZ ret = new NumberOfAxisPointsZ()] : 'NO_AXIS_PTS_Z' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
no_rescale_x returns [NumberOfRescaleAxisPointsX ret = new NumberOfRescaleAxisPointsX()] : 'NO_RESCALE_X' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
no_rescale_y returns [NumberOfRescaleAxisPointsY ret = new NumberOfRescaleAxisPointsY()] : 'NO_RESCALE_Y' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
no_rescale_z returns [NumberOfRescaleAxisPointsZ ret = new NumberOfRescaleAxisPointsZ()] : 'NO_RESCALE_Z' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
fix_no_axis_pts_x returns [FixedNumberOfAxisPointsX ret = new FixedNumberOfAxisPointsX()] : 'FIX_NO_AXIS_PTS_X' int_t {$ret.NumberOfAxisPoints = $int_t.ret;} ;
fix_no_axis_pts_y returns [FixedNumberOfAxisPointsY ret = new FixedNumberOfAxisPointsY()] : 'FIX_NO_AXIS_PTS_Y' int_t {$ret.NumberOfAxisPoints = $int_t.ret;} ;
fix_no_axis_pts_z returns [FixedNumberOfAxisPointsZ ret = new FixedNumberOfAxisPointsZ()] : 'FIX_NO_AXIS_PTS_Z' int_t {$ret.NumberOfAxisPoints = $int_t.ret;} ;
src_addr_x returns [SourceAddressX ret = new SourceAddressX()] : 'SRC_ADDR_X' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
src_addr_y returns [SourceAddressY ret = new SourceAddressY()] : 'SRC_ADDR_Y' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
src_addr_z returns [SourceAddressZ ret = new SourceAddressZ()] : 'SRC_ADDR_Z' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
rip_addr_x returns [ResultOfInterpolationAddressX ret = new ResultOfInterpolationAddressX()] : 'RIP_ADDR_X' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
rip_addr_y returns [ResultOfInterpolationAddressY ret = new ResultOfInterpolationAddressY()] : 'RIP_ADDR_Y' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
rip_addr_z returns [ResultOfInterpolationAddressZ ret = new ResultOfInterpolationAddressZ()] : 'RIP_ADDR_Z' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
rip_addr_w returns [ResultOfInterpolationAddressW ret = new ResultOfInterpolationAddressW()] : 'RIP_ADDR_W' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
shift_op_x returns [ShiftOperandX ret = new ShiftOperandX()] : 'SHIFT_OP_X' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
shift_op_y returns [ShiftOperandY ret = new ShiftOperandY()] : 'SHIFT_OP_Y' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
shift_op_z returns [ShiftOperandZ ret = new ShiftOperandZ()] : 'SHIFT_OP_Z' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
offset_x returns [OffsetX ret = new OffsetX()] : 'OFFSET_X' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
offset_y returns [OffsetY ret = new OffsetY()] : 'OFFSET_Y' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
offset_z returns [OffsetZ ret = new OffsetZ()] : 'OFFSET_Z' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
dist_op_x returns [DistanceOperandX ret = new DistanceOperandX()] : 'DIST_OP_X' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
dist_op_y returns [DistanceOperandY ret = new DistanceOperandY()] : 'DIST_OP_Y' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
dist_op_z returns [DistanceOperandZ ret = new DistanceOperandZ()] : 'DIST_OP_Z' int_t datatype {$ret.Position = $int_t.ret; $ret.DataType = $datatype.ret;} ;
reserved returns [Reserved ret = new Reserved()] : 'RESERVED' int_t datasize {$ret.Position = $int_t.ret; $ret.DataSize = $datasize.ret;} ;

// ---------------------------------------------------------------- UNIT

unit returns [Unit ret = new Unit()]
	: BEGIN 'UNIT' ident_t d=string_t s=string_t unittype {$ret.Name = $ident_t.ret; $ret.LongIdentifier = $d.ret; $ret.Display = $s.ret; $ret.Type = $unittype.ret;}
	  ( si_exponents {$ret.SIExponents = $si_exponents.ret;}
	  | ref_unit {$ret.UnitReference = $ref_unit.ret;}
	  | unit_conversion {$ret.UnitConversion = $unit_conversion.ret;}
	  )* END 'UNIT'
	;

si_exponents returns [SIExponents ret = new SIExponents()]
	: 'SI_EXPONENTS' l=int_t m=int_t t=int_t c=int_t k=int_t a=int_t i=int_t {
		$ret.Length = $l.ret; $ret.Mass = $m.ret; $ret.Time = $t.ret; $ret.ElectricCurrent = $c.ret;
		$ret.Temperature = $k.ret; $ret.AmountOfSubstance = $a.ret; $ret.LuminousIntensity = $i.ret;
	  }
	;

unit_conversion returns [UnitConversion ret = new UnitConversion()]
	: 'UNIT_CONVERSION' g=float_t o=float_t {$ret.Gradient = $g.ret; $ret.Offset = $o.ret;}
	;

// ---------------------------------------------------------------- FUNCTION, GROUP, FRAME, USER_RIGHTS

function returns [Function ret = new Function()]
	: BEGIN 'FUNCTION' ident_t string_t {$ret.Name = $ident_t.ret; $ret.LongIdentifier = $string_t.ret;}
	  ( annotation {$ret.Annotations.Add($annotation.ret);}
	  | def_characteristic {$ret.DefinedCharacteristic = $def_characteristic.ret;}
	  | ref_characteristic {$ret.ReferencedCharacteristic = $ref_characteristic.ret;}
	  | in_measurement {$ret.InputQuantityMeasurement = $in_measurement.ret;}
	  | out_measurement {$ret.OutputMeasurement = $out_measurement.ret;}
	  | loc_measurement {$ret.LocalMeasurement = $loc_measurement.ret;}
	  | sub_function {$ret.SubFunction = $sub_function.ret;}
	  | function_version {$ret.Version = $function_version.ret;}
	  )* END 'FUNCTION'
	;

def_characteristic returns [DefinedCharacteristic ret = new DefinedCharacteristic()]
	: BEGIN 'DEF_CHARACTERISTIC' (i+=ident_t)* END 'DEF_CHARACTERISTIC' {$ret.AdjustableNames = Names($i);}
	;

ref_characteristic returns [ReferencedCharacteristic ret = new ReferencedCharacteristic()]
	: BEGIN 'REF_CHARACTERISTIC' (i+=ident_t)* END 'REF_CHARACTERISTIC' {$ret.Identifiers = Names($i);}
	;

in_measurement returns [InputQuantityMeasurement ret = new InputQuantityMeasurement()]
	: BEGIN 'IN_MEASUREMENT' (i+=ident_t)* END 'IN_MEASUREMENT' {$ret.Identifiers = Names($i);}
	;

out_measurement returns [OutputMeasurement ret = new OutputMeasurement()]
	: BEGIN 'OUT_MEASUREMENT' (i+=ident_t)* END 'OUT_MEASUREMENT' {$ret.Identifiers = Names($i);}
	;

loc_measurement returns [LocalMeasurement ret = new LocalMeasurement()]
	: BEGIN 'LOC_MEASUREMENT' (i+=ident_t)* END 'LOC_MEASUREMENT' {$ret.Identifiers = Names($i);}
	;

sub_function returns [SubFunction ret = new SubFunction()]
	: BEGIN 'SUB_FUNCTION' (i+=ident_t)* END 'SUB_FUNCTION' {$ret.Identifiers = Names($i);}
	;

function_version returns [FunctionVersion ret = new FunctionVersion()] : 'FUNCTION_VERSION' string_t {$ret.VersionIdentifier = $string_t.ret;} ;

group returns [Group ret = new Group()]
	: BEGIN 'GROUP' ident_t string_t {$ret.Name = $ident_t.ret; $ret.LongIdentifier = $string_t.ret;}
	  ( annotation {$ret.Annotations.Add($annotation.ret);}
	  | root {$ret.Root = $root.ret;}
	  | ref_characteristic {$ret.ReferencedCharacteristic = $ref_characteristic.ret;}
	  | ref_measurement {$ret.ReferencedMeasurement = $ref_measurement.ret;}
	  | function_list {$ret.FunctionsReferenced = $function_list.ret;}
	  | sub_group {$ret.SubGroup = $sub_group.ret;}
	  )* END 'GROUP'
	;

ref_measurement returns [ReferencedMeasurement ret = new ReferencedMeasurement()]
	: BEGIN 'REF_MEASUREMENT' (i+=ident_t)* END 'REF_MEASUREMENT' {$ret.Identifiers = Names($i);}
	;

root returns [Root ret = new Root()] : 'ROOT' ;

sub_group returns [SubGroup ret = new SubGroup()]
	: BEGIN 'SUB_GROUP' (i+=ident_t)* END 'SUB_GROUP' {$ret.Identifiers = Names($i);}
	;

frame returns [Frame ret = new Frame()]
	: BEGIN 'FRAME' ident_t string_t int_t long_t {$ret.Name = $ident_t.ret; $ret.LongIdentifier = $string_t.ret; $ret.ScalingUnit = $int_t.ret; $ret.Rate = $long_t.ret;}
	  ( frame_measurement {$ret.FrameMeasurement = $frame_measurement.ret;}
	  | if_data {$ret.InterfaceData.Add($if_data.ret);}
	  )* END 'FRAME'
	;

frame_measurement returns [FrameMeasurement ret = new FrameMeasurement()]
	: 'FRAME_MEASUREMENT' (i+=ident_t)+ {$ret.MeasurementNames = Names($i);}
	;

user_rights returns [UserRights ret = new UserRights()]
	: BEGIN 'USER_RIGHTS' ident_t {$ret.UserLevelIdentifier = $ident_t.ret;}
	  ( ref_group {$ret.ReferencedGroups.Add($ref_group.ret);}
	  | read_only {$ret.ReadOnly = $read_only.ret;}
	  )* END 'USER_RIGHTS'
	;

ref_group returns [ReferencedGroup ret = new ReferencedGroup()]
	: BEGIN 'REF_GROUP' (i+=ident_t)* END 'REF_GROUP' {$ret.Identifiers = Names($i);}
	;

// ---------------------------------------------------------------- VARIANT_CODING

variant_coding returns [VariantCoding ret = new VariantCoding()]
	: BEGIN 'VARIANT_CODING'
	  ( var_separator {$ret.VariantSeparator = $var_separator.ret;}
	  | var_naming {$ret.VariantNaming = $var_naming.ret;}
	  | var_criterion {$ret.VariantCriteria.Add($var_criterion.ret);}
	  | var_forbidden_comb {$ret.VariantForbiddenCombinations.Add($var_forbidden_comb.ret);}
	  | var_characteristic {$ret.VariantCharacteristics.Add($var_characteristic.ret);}
	  )* END 'VARIANT_CODING'
	;

var_separator returns [VariantSeparator ret = new VariantSeparator()] : 'VAR_SEPARATOR' string_t {$ret.Separator = $string_t.ret;} ;
var_naming returns [VariantNaming ret = new VariantNaming()] : 'VAR_NAMING' namingtag {$ret.Format = $namingtag.ret;} ;

// The keywords come first, so that they are not taken as values (an identifier may be a keyword).
var_criterion returns [VariantCriterion ret = new VariantCriterion()]
	: BEGIN 'VAR_CRITERION' n=ident_t string_t {$ret.Name = $n.ret; $ret.LongIdentifier = $string_t.ret;}
	  ( var_measurement {$ret.VariantMeasurement = $var_measurement.ret;}
	  | var_selection_characteristic {$ret.VariantSelectionCharacteristic = $var_selection_characteristic.ret;}
	  | v=ident_t {$ret.Values.Add($v.ret);}
	  )* END 'VAR_CRITERION'
	;

var_measurement returns [VariantMeasurement ret = new VariantMeasurement()] : 'VAR_MEASUREMENT' ident_t {$ret.Name = $ident_t.ret;} ;
var_selection_characteristic returns [VariantSelectionCharacteristic ret = new VariantSelectionCharacteristic()] : 'VAR_SELECTION_CHARACTERISTIC' ident_t {$ret.Name = $ident_t.ret;} ;

var_forbidden_comb returns [VariantForbiddenCombination ret = new VariantForbiddenCombination()]
	: BEGIN 'VAR_FORBIDDEN_COMB' (n=ident_t v=ident_t {$ret.Combinations.Add(new VariantCriterionPair { Name = $n.ret, Value = $v.ret });})* END 'VAR_FORBIDDEN_COMB'
	;

var_characteristic returns [VariantCharacteristic ret = new VariantCharacteristic()]
	: BEGIN 'VAR_CHARACTERISTIC' n=ident_t (i+=ident_t)* {$ret.Name = $n.ret; $ret.CriteriaNames = Names($i);}
	  (var_address {$ret.VariantAddress = $var_address.ret;})? END 'VAR_CHARACTERISTIC'
	;

var_address returns [VariantAddress ret = new VariantAddress()]
	: BEGIN 'VAR_ADDRESS' (long_t {$ret.Addresses.Add($long_t.ret);})* END 'VAR_ADDRESS'
	;

// ---------------------------------------------------------------- values

// Keywords are names too where a name is expected.
ident_t returns [string ret]
	: t=~(BEGIN | END | INT | FLOAT | STRING | A2ML_BLOCK | IF_DATA_BLOCK | INCLUDE_NOT_FOUND | ANY) {$ret = $t.text;}
	;

string_t returns [string ret]
	: STRING {$ret = $STRING.text.Substring(1, $STRING.text.Length - 2).Replace("\\\"", "\"").Replace("\"\"", "\"");}
	;

float_t returns [double ret] : t=(INT | FLOAT) {$ret = Double($t.text);} ;
int_t returns [short ret] : INT {$ret = unchecked((short)Long($INT.text));} ;
long_t returns [int ret] : INT {$ret = unchecked((int)Long($INT.text));} ;

// ---------------------------------------------------------------- enumerations (each value is named as its enum member)

attribute returns [AxisAttributeEnumeration ret] : t=('STD_AXIS' | 'FIX_AXIS' | 'COM_AXIS' | 'RES_AXIS' | 'CURVE_AXIS') {$ret = Enum<AxisAttributeEnumeration>($t);} ;
addrtype returns [AddressTypeEnumeration ret] : t=('PBYTE' | 'PWORD' | 'PLONG' | 'DIRECT') {$ret = Enum<AddressTypeEnumeration>($t);} ;
attrtype returns [MemoryAttributeEnumeration ret] : t=('INTERN' | 'EXTERN') {$ret = Enum<MemoryAttributeEnumeration>($t);} ;
byteorder returns [ByteOrderEnumeration ret] : t=('MSB_LAST' | 'MSB_FIRST') {$ret = Enum<ByteOrderEnumeration>($t);} ;
caltype returns [CalibrationAccessTypeEnumeration ret] : t=('CALIBRATION' | 'NO_CALIBRATION' | 'NOT_IN_MCD_SYSTEM' | 'OFFLINE_CALIBRATION') {$ret = Enum<CalibrationAccessTypeEnumeration>($t);} ;
chartype returns [CharacteristicTypeEnumeration ret] : t=('VALUE' | 'CURVE' | 'MAP' | 'CUBOID' | 'VAL_BLK' | 'ASCII') {$ret = Enum<CharacteristicTypeEnumeration>($t);} ;
convtype returns [ConversionTypeEnumeration ret] : t=('TAB_INTP' | 'TAB_NOINTP' | 'TAB_VERB' | 'RAT_FUNC' | 'FORM') {$ret = Enum<ConversionTypeEnumeration>($t);} ;
datasize returns [DataSizeEnumeration ret] : t=('BYTE' | 'WORD' | 'LONG') {$ret = Enum<DataSizeEnumeration>($t);} ;
datatype returns [DataTypeEnumeration ret] : t=('UBYTE' | 'SBYTE' | 'UWORD' | 'SWORD' | 'ULONG' | 'SLONG' | 'FLOAT32_IEEE' | 'FLOAT64_IEEE') {$ret = Enum<DataTypeEnumeration>($t);} ;
depmode returns [DepositModeEnumeration ret] : t=('ABSOLUTE' | 'DIFFERENCE') {$ret = Enum<DepositModeEnumeration>($t);} ;
indexmode returns [IndexModeEnumeration ret] : t=('COLUMN_DIR' | 'ROW_DIR' | 'ALTERNATE_WITH_X' | 'ALTERNATE_WITH_Y' | 'ALTERNATE_CURVES') {$ret = Enum<IndexModeEnumeration>($t);} ;
indexorder returns [IndexOrderEnumeration ret] : t=('INDEX_INCR' | 'INDEX_DECR') {$ret = Enum<IndexOrderEnumeration>($t);} ;
memory_layout_prgtype returns [MemoryLayoutProgramTypeEnumeration ret] : t=('PRG_CODE' | 'PRG_DATA' | 'PRG_RESERVED') {$ret = Enum<MemoryLayoutProgramTypeEnumeration>($t);} ;
memory_segment_prgtype returns [MemorySegmentProgramTypeEnumeration ret] : t=('CODE' | 'DATA' | 'OFFLINE_DATA' | 'VARIABLES' | 'SERAM' | 'RESERVED' | 'CALIBRATION_VARIABLES' | 'EXCLUDE_FROM_FLASH') {$ret = Enum<MemorySegmentProgramTypeEnumeration>($t);} ;
memorytype returns [MemoryTypeEnumeration ret] : t=('RAM' | 'EEPROM' | 'EPROM' | 'ROM' | 'REGISTER' | 'FLASH') {$ret = Enum<MemoryTypeEnumeration>($t);} ;
montype returns [MonotonicityEnumeration ret] : t=('MON_INCREASE' | 'MON_DECREASE' | 'STRICT_INCREASE' | 'STRICT_DECREASE') {$ret = Enum<MonotonicityEnumeration>($t);} ;
namingtag returns [VariantNamingStyleEnumeration ret] : t=('NUMERIC' | 'ALPHA') {$ret = Enum<VariantNamingStyleEnumeration>($t);} ;
unittype returns [UnitTypeEnumeration ret] : t=('EXTENDED_SI' | 'DERIVED') {$ret = Enum<UnitTypeEnumeration>($t);} ;

// ---------------------------------------------------------------- lexer

A2ML_BLOCK : '/begin' [ \t\r\n]+ 'A2ML' .*? '/end' [ \t\r\n]+ 'A2ML' ;
IF_DATA_BLOCK : '/begin' [ \t\r\n]+ 'IF_DATA' .*? '/end' [ \t\r\n]+ 'IF_DATA' ;
BEGIN : '/begin' ;
END : '/end' ;
INCLUDE : '/include' [ \t\r\n]+ ('"' ~["]* '"' | ~[ \t\r\n"]+) {Include(Text.Substring(8));} ;
INT : [+-]? [0-9]+ | '0' [xX] [0-9a-fA-F]+ ;
FLOAT : [+-]? ([0-9]+ '.' [0-9]* | '.' [0-9]+) EXPONENT? | [+-]? [0-9]+ EXPONENT ;
fragment EXPONENT : [eE] [+-]? [0-9]+ ;
IDENT : [A-Za-z_] [A-Za-z0-9_.[\]]* ;
STRING : '"' ('\\' . | '""' | ~["\\])* '"' ;
WS : ([ \t\r\n]+ | '/*' .*? '*/' | '//' ~[\r\n]*) -> skip ;
// A stray character becomes a syntax error of the parser, which reports it.
ANY : . ;
