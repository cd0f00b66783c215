using System;
using System.Diagnostics.CodeAnalysis;
using Antlr4.Runtime.Misc;
using IParseTreeListener = Antlr4.Runtime.Tree.IParseTreeListener;
using IToken = Antlr4.Runtime.IToken;

namespace FenvoVex.Asam.Asap2.Parser
{
	/// <summary>
	/// This interface defines a complete listener for a parse tree produced
	/// by <see cref="ASAP2Parser"/>.
	/// </summary>
	/// <remarks>
	/// This interface defines a complete listener for a parse tree produced
	/// by <see cref="ASAP2Parser"/>.
	/// </remarks>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("ANTLR", "4.5.3")]
	[System.CLSCompliant(false)]
	public interface IASAP2Listener : IParseTreeListener
	{
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.document"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterDocument([NotNull] ASAP2Parser.DocumentContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.document"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitDocument([NotNull] ASAP2Parser.DocumentContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.a2ml"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterA2ml([NotNull] ASAP2Parser.A2mlContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.a2ml"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitA2ml([NotNull] ASAP2Parser.A2mlContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.a2ml_version"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterA2ml_version([NotNull] ASAP2Parser.A2ml_versionContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.a2ml_version"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitA2ml_version([NotNull] ASAP2Parser.A2ml_versionContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.addr_epk"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAddr_epk([NotNull] ASAP2Parser.Addr_epkContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.addr_epk"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAddr_epk([NotNull] ASAP2Parser.Addr_epkContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.alignment_byte"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAlignment_byte([NotNull] ASAP2Parser.Alignment_byteContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.alignment_byte"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAlignment_byte([NotNull] ASAP2Parser.Alignment_byteContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.alignmenfloat_t32_ieee"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAlignmenfloat_t32_ieee([NotNull] ASAP2Parser.Alignmenfloat_t32_ieeeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.alignmenfloat_t32_ieee"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAlignmenfloat_t32_ieee([NotNull] ASAP2Parser.Alignmenfloat_t32_ieeeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.alignmenfloat_t64_ieee"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAlignmenfloat_t64_ieee([NotNull] ASAP2Parser.Alignmenfloat_t64_ieeeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.alignmenfloat_t64_ieee"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAlignmenfloat_t64_ieee([NotNull] ASAP2Parser.Alignmenfloat_t64_ieeeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.alignmenlong_t"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAlignmenlong_t([NotNull] ASAP2Parser.Alignmenlong_tContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.alignmenlong_t"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAlignmenlong_t([NotNull] ASAP2Parser.Alignmenlong_tContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.alignment_word"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAlignment_word([NotNull] ASAP2Parser.Alignment_wordContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.alignment_word"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAlignment_word([NotNull] ASAP2Parser.Alignment_wordContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.annotation"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAnnotation([NotNull] ASAP2Parser.AnnotationContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.annotation"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAnnotation([NotNull] ASAP2Parser.AnnotationContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.annotation_label"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAnnotation_label([NotNull] ASAP2Parser.Annotation_labelContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.annotation_label"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAnnotation_label([NotNull] ASAP2Parser.Annotation_labelContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.annotation_origin"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAnnotation_origin([NotNull] ASAP2Parser.Annotation_originContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.annotation_origin"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAnnotation_origin([NotNull] ASAP2Parser.Annotation_originContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.annotation_text"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAnnotation_text([NotNull] ASAP2Parser.Annotation_textContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.annotation_text"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAnnotation_text([NotNull] ASAP2Parser.Annotation_textContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.array_size"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterArray_size([NotNull] ASAP2Parser.Array_sizeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.array_size"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitArray_size([NotNull] ASAP2Parser.Array_sizeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.asap2_version"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAsap2_version([NotNull] ASAP2Parser.Asap2_versionContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.asap2_version"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAsap2_version([NotNull] ASAP2Parser.Asap2_versionContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.axis_descr"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAxis_descr([NotNull] ASAP2Parser.Axis_descrContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.axis_descr"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAxis_descr([NotNull] ASAP2Parser.Axis_descrContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.axis_pts"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAxis_pts([NotNull] ASAP2Parser.Axis_ptsContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.axis_pts"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAxis_pts([NotNull] ASAP2Parser.Axis_ptsContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.axis_pts_ref"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAxis_pts_ref([NotNull] ASAP2Parser.Axis_pts_refContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.axis_pts_ref"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAxis_pts_ref([NotNull] ASAP2Parser.Axis_pts_refContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.axis_pts_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAxis_pts_x([NotNull] ASAP2Parser.Axis_pts_xContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.axis_pts_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAxis_pts_x([NotNull] ASAP2Parser.Axis_pts_xContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.axis_pts_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAxis_pts_y([NotNull] ASAP2Parser.Axis_pts_yContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.axis_pts_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAxis_pts_y([NotNull] ASAP2Parser.Axis_pts_yContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.axis_pts_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAxis_pts_z([NotNull] ASAP2Parser.Axis_pts_zContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.axis_pts_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAxis_pts_z([NotNull] ASAP2Parser.Axis_pts_zContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.axis_rescale_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAxis_rescale_x([NotNull] ASAP2Parser.Axis_rescale_xContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.axis_rescale_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAxis_rescale_x([NotNull] ASAP2Parser.Axis_rescale_xContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.axis_rescale_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAxis_rescale_y([NotNull] ASAP2Parser.Axis_rescale_yContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.axis_rescale_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAxis_rescale_y([NotNull] ASAP2Parser.Axis_rescale_yContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.axis_rescale_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAxis_rescale_z([NotNull] ASAP2Parser.Axis_rescale_zContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.axis_rescale_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAxis_rescale_z([NotNull] ASAP2Parser.Axis_rescale_zContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.bit_mask"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterBit_mask([NotNull] ASAP2Parser.Bit_maskContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.bit_mask"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitBit_mask([NotNull] ASAP2Parser.Bit_maskContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.bit_operation"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterBit_operation([NotNull] ASAP2Parser.Bit_operationContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.bit_operation"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitBit_operation([NotNull] ASAP2Parser.Bit_operationContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.byte_order"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterByte_order([NotNull] ASAP2Parser.Byte_orderContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.byte_order"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitByte_order([NotNull] ASAP2Parser.Byte_orderContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.calibration_access"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCalibration_access([NotNull] ASAP2Parser.Calibration_accessContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.calibration_access"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCalibration_access([NotNull] ASAP2Parser.Calibration_accessContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.calibration_handle"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCalibration_handle([NotNull] ASAP2Parser.Calibration_handleContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.calibration_handle"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCalibration_handle([NotNull] ASAP2Parser.Calibration_handleContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.calibration_method"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCalibration_method([NotNull] ASAP2Parser.Calibration_methodContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.calibration_method"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCalibration_method([NotNull] ASAP2Parser.Calibration_methodContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.characteristic"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCharacteristic([NotNull] ASAP2Parser.CharacteristicContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.characteristic"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCharacteristic([NotNull] ASAP2Parser.CharacteristicContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.coeffs"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCoeffs([NotNull] ASAP2Parser.CoeffsContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.coeffs"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCoeffs([NotNull] ASAP2Parser.CoeffsContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.comparison_quantity"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterComparison_quantity([NotNull] ASAP2Parser.Comparison_quantityContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.comparison_quantity"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitComparison_quantity([NotNull] ASAP2Parser.Comparison_quantityContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.compu_method"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompu_method([NotNull] ASAP2Parser.Compu_methodContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.compu_method"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompu_method([NotNull] ASAP2Parser.Compu_methodContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.compu_tab"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompu_tab([NotNull] ASAP2Parser.Compu_tabContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.compu_tab"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompu_tab([NotNull] ASAP2Parser.Compu_tabContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.compu_tab_ref"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompu_tab_ref([NotNull] ASAP2Parser.Compu_tab_refContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.compu_tab_ref"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompu_tab_ref([NotNull] ASAP2Parser.Compu_tab_refContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.compu_vtab"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompu_vtab([NotNull] ASAP2Parser.Compu_vtabContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.compu_vtab"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompu_vtab([NotNull] ASAP2Parser.Compu_vtabContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.compu_vtab_range"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCompu_vtab_range([NotNull] ASAP2Parser.Compu_vtab_rangeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.compu_vtab_range"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCompu_vtab_range([NotNull] ASAP2Parser.Compu_vtab_rangeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.cpu_type"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCpu_type([NotNull] ASAP2Parser.Cpu_typeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.cpu_type"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCpu_type([NotNull] ASAP2Parser.Cpu_typeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.curve_axis_ref"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCurve_axis_ref([NotNull] ASAP2Parser.Curve_axis_refContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.curve_axis_ref"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCurve_axis_ref([NotNull] ASAP2Parser.Curve_axis_refContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.customer"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCustomer([NotNull] ASAP2Parser.CustomerContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.customer"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCustomer([NotNull] ASAP2Parser.CustomerContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.customer_no"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCustomer_no([NotNull] ASAP2Parser.Customer_noContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.customer_no"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCustomer_no([NotNull] ASAP2Parser.Customer_noContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.data_size"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterData_size([NotNull] ASAP2Parser.Data_sizeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.data_size"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitData_size([NotNull] ASAP2Parser.Data_sizeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.def_characteristic"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterDef_characteristic([NotNull] ASAP2Parser.Def_characteristicContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.def_characteristic"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitDef_characteristic([NotNull] ASAP2Parser.Def_characteristicContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.default_value"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterDefault_value([NotNull] ASAP2Parser.Default_valueContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.default_value"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitDefault_value([NotNull] ASAP2Parser.Default_valueContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.dependent_characteristic"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterDependent_characteristic([NotNull] ASAP2Parser.Dependent_characteristicContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.dependent_characteristic"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitDependent_characteristic([NotNull] ASAP2Parser.Dependent_characteristicContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.deposit"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterDeposit([NotNull] ASAP2Parser.DepositContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.deposit"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitDeposit([NotNull] ASAP2Parser.DepositContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.display_identifier"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterDisplay_identifier([NotNull] ASAP2Parser.Display_identifierContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.display_identifier"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitDisplay_identifier([NotNull] ASAP2Parser.Display_identifierContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.dist_op_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterDist_op_x([NotNull] ASAP2Parser.Dist_op_xContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.dist_op_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitDist_op_x([NotNull] ASAP2Parser.Dist_op_xContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.dist_op_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterDist_op_y([NotNull] ASAP2Parser.Dist_op_yContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.dist_op_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitDist_op_y([NotNull] ASAP2Parser.Dist_op_yContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.dist_op_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterDist_op_z([NotNull] ASAP2Parser.Dist_op_zContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.dist_op_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitDist_op_z([NotNull] ASAP2Parser.Dist_op_zContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.ecu"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterEcu([NotNull] ASAP2Parser.EcuContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.ecu"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitEcu([NotNull] ASAP2Parser.EcuContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.ecu_address"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterEcu_address([NotNull] ASAP2Parser.Ecu_addressContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.ecu_address"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitEcu_address([NotNull] ASAP2Parser.Ecu_addressContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.ecu_address_extension"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterEcu_address_extension([NotNull] ASAP2Parser.Ecu_address_extensionContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.ecu_address_extension"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitEcu_address_extension([NotNull] ASAP2Parser.Ecu_address_extensionContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.ecu_calibration_offset"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterEcu_calibration_offset([NotNull] ASAP2Parser.Ecu_calibration_offsetContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.ecu_calibration_offset"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitEcu_calibration_offset([NotNull] ASAP2Parser.Ecu_calibration_offsetContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.epk"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterEpk([NotNull] ASAP2Parser.EpkContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.epk"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitEpk([NotNull] ASAP2Parser.EpkContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.error_mask"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterError_mask([NotNull] ASAP2Parser.Error_maskContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.error_mask"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitError_mask([NotNull] ASAP2Parser.Error_maskContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.extended_limits"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterExtended_limits([NotNull] ASAP2Parser.Extended_limitsContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.extended_limits"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitExtended_limits([NotNull] ASAP2Parser.Extended_limitsContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.fix_axis_par"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFix_axis_par([NotNull] ASAP2Parser.Fix_axis_parContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.fix_axis_par"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFix_axis_par([NotNull] ASAP2Parser.Fix_axis_parContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.fix_axis_par_dist"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFix_axis_par_dist([NotNull] ASAP2Parser.Fix_axis_par_distContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.fix_axis_par_dist"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFix_axis_par_dist([NotNull] ASAP2Parser.Fix_axis_par_distContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.fix_axis_par_list"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFix_axis_par_list([NotNull] ASAP2Parser.Fix_axis_par_listContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.fix_axis_par_list"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFix_axis_par_list([NotNull] ASAP2Parser.Fix_axis_par_listContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.fix_no_axis_pts_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFix_no_axis_pts_x([NotNull] ASAP2Parser.Fix_no_axis_pts_xContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.fix_no_axis_pts_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFix_no_axis_pts_x([NotNull] ASAP2Parser.Fix_no_axis_pts_xContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.fix_no_axis_pts_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFix_no_axis_pts_y([NotNull] ASAP2Parser.Fix_no_axis_pts_yContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.fix_no_axis_pts_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFix_no_axis_pts_y([NotNull] ASAP2Parser.Fix_no_axis_pts_yContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.fix_no_axis_pts_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFix_no_axis_pts_z([NotNull] ASAP2Parser.Fix_no_axis_pts_zContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.fix_no_axis_pts_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFix_no_axis_pts_z([NotNull] ASAP2Parser.Fix_no_axis_pts_zContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.fnc_values"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFnc_values([NotNull] ASAP2Parser.Fnc_valuesContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.fnc_values"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFnc_values([NotNull] ASAP2Parser.Fnc_valuesContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.format"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFormat([NotNull] ASAP2Parser.FormatContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.format"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFormat([NotNull] ASAP2Parser.FormatContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.formula"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFormula([NotNull] ASAP2Parser.FormulaContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.formula"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFormula([NotNull] ASAP2Parser.FormulaContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.formula_inv"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFormula_inv([NotNull] ASAP2Parser.Formula_invContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.formula_inv"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFormula_inv([NotNull] ASAP2Parser.Formula_invContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.frame"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFrame([NotNull] ASAP2Parser.FrameContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.frame"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFrame([NotNull] ASAP2Parser.FrameContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.frame_measurement"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFrame_measurement([NotNull] ASAP2Parser.Frame_measurementContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.frame_measurement"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFrame_measurement([NotNull] ASAP2Parser.Frame_measurementContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.function"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunction([NotNull] ASAP2Parser.FunctionContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.function"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunction([NotNull] ASAP2Parser.FunctionContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.function_list"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunction_list([NotNull] ASAP2Parser.Function_listContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.function_list"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunction_list([NotNull] ASAP2Parser.Function_listContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.function_version"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFunction_version([NotNull] ASAP2Parser.Function_versionContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.function_version"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFunction_version([NotNull] ASAP2Parser.Function_versionContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.group"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterGroup([NotNull] ASAP2Parser.GroupContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.group"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitGroup([NotNull] ASAP2Parser.GroupContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.guard_rails"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterGuard_rails([NotNull] ASAP2Parser.Guard_railsContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.guard_rails"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitGuard_rails([NotNull] ASAP2Parser.Guard_railsContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.project_header"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterProject_header([NotNull] ASAP2Parser.Project_headerContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.project_header"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitProject_header([NotNull] ASAP2Parser.Project_headerContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.identification"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIdentification([NotNull] ASAP2Parser.IdentificationContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.identification"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIdentification([NotNull] ASAP2Parser.IdentificationContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.if_data"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIf_data([NotNull] ASAP2Parser.If_dataContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.if_data"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIf_data([NotNull] ASAP2Parser.If_dataContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.in_measurement"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIn_measurement([NotNull] ASAP2Parser.In_measurementContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.in_measurement"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIn_measurement([NotNull] ASAP2Parser.In_measurementContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.left_shift"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterLeft_shift([NotNull] ASAP2Parser.Left_shiftContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.left_shift"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitLeft_shift([NotNull] ASAP2Parser.Left_shiftContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.loc_measurement"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterLoc_measurement([NotNull] ASAP2Parser.Loc_measurementContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.loc_measurement"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitLoc_measurement([NotNull] ASAP2Parser.Loc_measurementContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.map_list"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterMap_list([NotNull] ASAP2Parser.Map_listContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.map_list"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitMap_list([NotNull] ASAP2Parser.Map_listContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.matrix_dim"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterMatrix_dim([NotNull] ASAP2Parser.Matrix_dimContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.matrix_dim"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitMatrix_dim([NotNull] ASAP2Parser.Matrix_dimContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.max_grad"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterMax_grad([NotNull] ASAP2Parser.Max_gradContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.max_grad"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitMax_grad([NotNull] ASAP2Parser.Max_gradContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.max_refresh"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterMax_refresh([NotNull] ASAP2Parser.Max_refreshContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.max_refresh"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitMax_refresh([NotNull] ASAP2Parser.Max_refreshContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.measurement"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterMeasurement([NotNull] ASAP2Parser.MeasurementContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.measurement"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitMeasurement([NotNull] ASAP2Parser.MeasurementContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.memory_layout"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterMemory_layout([NotNull] ASAP2Parser.Memory_layoutContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.memory_layout"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitMemory_layout([NotNull] ASAP2Parser.Memory_layoutContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.memory_segment"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterMemory_segment([NotNull] ASAP2Parser.Memory_segmentContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.memory_segment"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitMemory_segment([NotNull] ASAP2Parser.Memory_segmentContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.module"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterModule([NotNull] ASAP2Parser.ModuleContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.module"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitModule([NotNull] ASAP2Parser.ModuleContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.mod_common"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterMod_common([NotNull] ASAP2Parser.Mod_commonContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.mod_common"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitMod_common([NotNull] ASAP2Parser.Mod_commonContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.mod_par"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterMod_par([NotNull] ASAP2Parser.Mod_parContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.mod_par"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitMod_par([NotNull] ASAP2Parser.Mod_parContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.monotony"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterMonotony([NotNull] ASAP2Parser.MonotonyContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.monotony"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitMonotony([NotNull] ASAP2Parser.MonotonyContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.no_axis_pts_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterNo_axis_pts_x([NotNull] ASAP2Parser.No_axis_pts_xContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.no_axis_pts_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitNo_axis_pts_x([NotNull] ASAP2Parser.No_axis_pts_xContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.no_axis_pts_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterNo_axis_pts_y([NotNull] ASAP2Parser.No_axis_pts_yContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.no_axis_pts_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitNo_axis_pts_y([NotNull] ASAP2Parser.No_axis_pts_yContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.no_axis_pts_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterNo_axis_pts_z([NotNull] ASAP2Parser.No_axis_pts_zContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.no_axis_pts_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitNo_axis_pts_z([NotNull] ASAP2Parser.No_axis_pts_zContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.no_of_interfaces"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterNo_of_interfaces([NotNull] ASAP2Parser.No_of_interfacesContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.no_of_interfaces"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitNo_of_interfaces([NotNull] ASAP2Parser.No_of_interfacesContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.no_rescale_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterNo_rescale_x([NotNull] ASAP2Parser.No_rescale_xContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.no_rescale_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitNo_rescale_x([NotNull] ASAP2Parser.No_rescale_xContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.no_rescale_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterNo_rescale_y([NotNull] ASAP2Parser.No_rescale_yContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.no_rescale_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitNo_rescale_y([NotNull] ASAP2Parser.No_rescale_yContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.no_rescale_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterNo_rescale_z([NotNull] ASAP2Parser.No_rescale_zContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.no_rescale_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitNo_rescale_z([NotNull] ASAP2Parser.No_rescale_zContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.number"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterNumber([NotNull] ASAP2Parser.NumberContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.number"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitNumber([NotNull] ASAP2Parser.NumberContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.offset_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterOffset_x([NotNull] ASAP2Parser.Offset_xContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.offset_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitOffset_x([NotNull] ASAP2Parser.Offset_xContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.offset_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterOffset_y([NotNull] ASAP2Parser.Offset_yContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.offset_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitOffset_y([NotNull] ASAP2Parser.Offset_yContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.offset_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterOffset_z([NotNull] ASAP2Parser.Offset_zContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.offset_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitOffset_z([NotNull] ASAP2Parser.Offset_zContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.out_measurement"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterOut_measurement([NotNull] ASAP2Parser.Out_measurementContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.out_measurement"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitOut_measurement([NotNull] ASAP2Parser.Out_measurementContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.phone_no"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterPhone_no([NotNull] ASAP2Parser.Phone_noContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.phone_no"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitPhone_no([NotNull] ASAP2Parser.Phone_noContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.project"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterProject([NotNull] ASAP2Parser.ProjectContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.project"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitProject([NotNull] ASAP2Parser.ProjectContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.project_no"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterProject_no([NotNull] ASAP2Parser.Project_noContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.project_no"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitProject_no([NotNull] ASAP2Parser.Project_noContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.read_only"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRead_only([NotNull] ASAP2Parser.Read_onlyContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.read_only"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRead_only([NotNull] ASAP2Parser.Read_onlyContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.read_write"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRead_write([NotNull] ASAP2Parser.Read_writeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.read_write"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRead_write([NotNull] ASAP2Parser.Read_writeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.record_layout"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRecord_layout([NotNull] ASAP2Parser.Record_layoutContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.record_layout"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRecord_layout([NotNull] ASAP2Parser.Record_layoutContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.ref_characteristic"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRef_characteristic([NotNull] ASAP2Parser.Ref_characteristicContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.ref_characteristic"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRef_characteristic([NotNull] ASAP2Parser.Ref_characteristicContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.ref_group"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRef_group([NotNull] ASAP2Parser.Ref_groupContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.ref_group"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRef_group([NotNull] ASAP2Parser.Ref_groupContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.ref_measurement"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRef_measurement([NotNull] ASAP2Parser.Ref_measurementContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.ref_measurement"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRef_measurement([NotNull] ASAP2Parser.Ref_measurementContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.ref_memory_segment"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRef_memory_segment([NotNull] ASAP2Parser.Ref_memory_segmentContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.ref_memory_segment"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRef_memory_segment([NotNull] ASAP2Parser.Ref_memory_segmentContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.ref_unit"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRef_unit([NotNull] ASAP2Parser.Ref_unitContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.ref_unit"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRef_unit([NotNull] ASAP2Parser.Ref_unitContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.reserved"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterReserved([NotNull] ASAP2Parser.ReservedContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.reserved"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitReserved([NotNull] ASAP2Parser.ReservedContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.right_shift"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRight_shift([NotNull] ASAP2Parser.Right_shiftContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.right_shift"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRight_shift([NotNull] ASAP2Parser.Right_shiftContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.rip_addr_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRip_addr_x([NotNull] ASAP2Parser.Rip_addr_xContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.rip_addr_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRip_addr_x([NotNull] ASAP2Parser.Rip_addr_xContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.rip_addr_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRip_addr_y([NotNull] ASAP2Parser.Rip_addr_yContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.rip_addr_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRip_addr_y([NotNull] ASAP2Parser.Rip_addr_yContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.rip_addr_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRip_addr_z([NotNull] ASAP2Parser.Rip_addr_zContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.rip_addr_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRip_addr_z([NotNull] ASAP2Parser.Rip_addr_zContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.rip_addr_w"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRip_addr_w([NotNull] ASAP2Parser.Rip_addr_wContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.rip_addr_w"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRip_addr_w([NotNull] ASAP2Parser.Rip_addr_wContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.root"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterRoot([NotNull] ASAP2Parser.RootContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.root"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitRoot([NotNull] ASAP2Parser.RootContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.sign_extend"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterSign_extend([NotNull] ASAP2Parser.Sign_extendContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.sign_extend"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitSign_extend([NotNull] ASAP2Parser.Sign_extendContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.shift_op_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterShift_op_x([NotNull] ASAP2Parser.Shift_op_xContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.shift_op_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitShift_op_x([NotNull] ASAP2Parser.Shift_op_xContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.shift_op_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterShift_op_y([NotNull] ASAP2Parser.Shift_op_yContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.shift_op_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitShift_op_y([NotNull] ASAP2Parser.Shift_op_yContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.shift_op_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterShift_op_z([NotNull] ASAP2Parser.Shift_op_zContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.shift_op_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitShift_op_z([NotNull] ASAP2Parser.Shift_op_zContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.si_exponents"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterSi_exponents([NotNull] ASAP2Parser.Si_exponentsContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.si_exponents"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitSi_exponents([NotNull] ASAP2Parser.Si_exponentsContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.src_addr_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterSrc_addr_x([NotNull] ASAP2Parser.Src_addr_xContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.src_addr_x"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitSrc_addr_x([NotNull] ASAP2Parser.Src_addr_xContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.src_addr_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterSrc_addr_y([NotNull] ASAP2Parser.Src_addr_yContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.src_addr_y"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitSrc_addr_y([NotNull] ASAP2Parser.Src_addr_yContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.src_addr_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterSrc_addr_z([NotNull] ASAP2Parser.Src_addr_zContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.src_addr_z"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitSrc_addr_z([NotNull] ASAP2Parser.Src_addr_zContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.sub_function"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterSub_function([NotNull] ASAP2Parser.Sub_functionContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.sub_function"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitSub_function([NotNull] ASAP2Parser.Sub_functionContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.sub_group"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterSub_group([NotNull] ASAP2Parser.Sub_groupContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.sub_group"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitSub_group([NotNull] ASAP2Parser.Sub_groupContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.supplier"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterSupplier([NotNull] ASAP2Parser.SupplierContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.supplier"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitSupplier([NotNull] ASAP2Parser.SupplierContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.system_constant"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterSystem_constant([NotNull] ASAP2Parser.System_constantContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.system_constant"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitSystem_constant([NotNull] ASAP2Parser.System_constantContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.s_rec_layout"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterS_rec_layout([NotNull] ASAP2Parser.S_rec_layoutContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.s_rec_layout"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitS_rec_layout([NotNull] ASAP2Parser.S_rec_layoutContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.unit"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterUnit([NotNull] ASAP2Parser.UnitContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.unit"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitUnit([NotNull] ASAP2Parser.UnitContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.unit_conversion"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterUnit_conversion([NotNull] ASAP2Parser.Unit_conversionContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.unit_conversion"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitUnit_conversion([NotNull] ASAP2Parser.Unit_conversionContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.user"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterUser([NotNull] ASAP2Parser.UserContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.user"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitUser([NotNull] ASAP2Parser.UserContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.user_rights"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterUser_rights([NotNull] ASAP2Parser.User_rightsContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.user_rights"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitUser_rights([NotNull] ASAP2Parser.User_rightsContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.variant_coding"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterVariant_coding([NotNull] ASAP2Parser.Variant_codingContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.variant_coding"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitVariant_coding([NotNull] ASAP2Parser.Variant_codingContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.var_address"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterVar_address([NotNull] ASAP2Parser.Var_addressContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.var_address"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitVar_address([NotNull] ASAP2Parser.Var_addressContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.var_characteristic"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterVar_characteristic([NotNull] ASAP2Parser.Var_characteristicContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.var_characteristic"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitVar_characteristic([NotNull] ASAP2Parser.Var_characteristicContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.var_criterion"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterVar_criterion([NotNull] ASAP2Parser.Var_criterionContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.var_criterion"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitVar_criterion([NotNull] ASAP2Parser.Var_criterionContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.var_forbidden_comb"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterVar_forbidden_comb([NotNull] ASAP2Parser.Var_forbidden_combContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.var_forbidden_comb"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitVar_forbidden_comb([NotNull] ASAP2Parser.Var_forbidden_combContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.var_selection_characteristic"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterVar_selection_characteristic([NotNull] ASAP2Parser.Var_selection_characteristicContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.var_selection_characteristic"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitVar_selection_characteristic([NotNull] ASAP2Parser.Var_selection_characteristicContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.var_measurement"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterVar_measurement([NotNull] ASAP2Parser.Var_measurementContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.var_measurement"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitVar_measurement([NotNull] ASAP2Parser.Var_measurementContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.var_naming"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterVar_naming([NotNull] ASAP2Parser.Var_namingContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.var_naming"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitVar_naming([NotNull] ASAP2Parser.Var_namingContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.var_separator"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterVar_separator([NotNull] ASAP2Parser.Var_separatorContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.var_separator"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitVar_separator([NotNull] ASAP2Parser.Var_separatorContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.version"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterVersion([NotNull] ASAP2Parser.VersionContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.version"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitVersion([NotNull] ASAP2Parser.VersionContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.virtual_k"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterVirtual_k([NotNull] ASAP2Parser.Virtual_kContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.virtual_k"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitVirtual_k([NotNull] ASAP2Parser.Virtual_kContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.virtual_characteristic"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterVirtual_characteristic([NotNull] ASAP2Parser.Virtual_characteristicContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.virtual_characteristic"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitVirtual_characteristic([NotNull] ASAP2Parser.Virtual_characteristicContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.ident_t"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIdent_t([NotNull] ASAP2Parser.Ident_tContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.ident_t"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIdent_t([NotNull] ASAP2Parser.Ident_tContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.string_t"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterString_t([NotNull] ASAP2Parser.String_tContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.string_t"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitString_t([NotNull] ASAP2Parser.String_tContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.float_t"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterFloat_t([NotNull] ASAP2Parser.Float_tContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.float_t"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitFloat_t([NotNull] ASAP2Parser.Float_tContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.int_t"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterInt_t([NotNull] ASAP2Parser.Int_tContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.int_t"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitInt_t([NotNull] ASAP2Parser.Int_tContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.long_t"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterLong_t([NotNull] ASAP2Parser.Long_tContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.long_t"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitLong_t([NotNull] ASAP2Parser.Long_tContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.attribute"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttribute([NotNull] ASAP2Parser.AttributeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.attribute"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttribute([NotNull] ASAP2Parser.AttributeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.addrtype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAddrtype([NotNull] ASAP2Parser.AddrtypeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.addrtype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAddrtype([NotNull] ASAP2Parser.AddrtypeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.attrtype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterAttrtype([NotNull] ASAP2Parser.AttrtypeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.attrtype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitAttrtype([NotNull] ASAP2Parser.AttrtypeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.byteorder"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterByteorder([NotNull] ASAP2Parser.ByteorderContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.byteorder"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitByteorder([NotNull] ASAP2Parser.ByteorderContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.caltype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterCaltype([NotNull] ASAP2Parser.CaltypeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.caltype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitCaltype([NotNull] ASAP2Parser.CaltypeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.chartype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterChartype([NotNull] ASAP2Parser.ChartypeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.chartype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitChartype([NotNull] ASAP2Parser.ChartypeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.convtype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterConvtype([NotNull] ASAP2Parser.ConvtypeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.convtype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitConvtype([NotNull] ASAP2Parser.ConvtypeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.datasize"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterDatasize([NotNull] ASAP2Parser.DatasizeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.datasize"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitDatasize([NotNull] ASAP2Parser.DatasizeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.datatype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterDatatype([NotNull] ASAP2Parser.DatatypeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.datatype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitDatatype([NotNull] ASAP2Parser.DatatypeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.depmode"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterDepmode([NotNull] ASAP2Parser.DepmodeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.depmode"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitDepmode([NotNull] ASAP2Parser.DepmodeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.indexmode"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIndexmode([NotNull] ASAP2Parser.IndexmodeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.indexmode"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIndexmode([NotNull] ASAP2Parser.IndexmodeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.indexorder"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterIndexorder([NotNull] ASAP2Parser.IndexorderContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.indexorder"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitIndexorder([NotNull] ASAP2Parser.IndexorderContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.memory_layout_prgtype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterMemory_layout_prgtype([NotNull] ASAP2Parser.Memory_layout_prgtypeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.memory_layout_prgtype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitMemory_layout_prgtype([NotNull] ASAP2Parser.Memory_layout_prgtypeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.memory_segment_prgtype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterMemory_segment_prgtype([NotNull] ASAP2Parser.Memory_segment_prgtypeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.memory_segment_prgtype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitMemory_segment_prgtype([NotNull] ASAP2Parser.Memory_segment_prgtypeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.memorytype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterMemorytype([NotNull] ASAP2Parser.MemorytypeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.memorytype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitMemorytype([NotNull] ASAP2Parser.MemorytypeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.montype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterMontype([NotNull] ASAP2Parser.MontypeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.montype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitMontype([NotNull] ASAP2Parser.MontypeContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.namingtag"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterNamingtag([NotNull] ASAP2Parser.NamingtagContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.namingtag"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitNamingtag([NotNull] ASAP2Parser.NamingtagContext context);
		/// <summary>
		/// Enter a parse tree produced by <see cref="ASAP2Parser.unittype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void EnterUnittype([NotNull] ASAP2Parser.UnittypeContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ASAP2Parser.unittype"/>.
		/// </summary>
		/// <param name="context">The parse tree.</param>
		void ExitUnittype([NotNull] ASAP2Parser.UnittypeContext context);
	}
} // namespace FenvoVex.Asam.Asap2.Parser
