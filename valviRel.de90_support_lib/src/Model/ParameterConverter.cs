/*
 * Converts DE90 parameter values between their raw device form and the text shown to the user. The
 * constructor builds one ScaleInfoClass per input channel from a parameter set and keeps the
 * firmware version; the conversions read this state and never change it. ParameterValue2Display
 * and Display2ParameterValue switch on the item's scale type and pass each value to a matching
 * pair of helpers. These handle absolute values, time values scaled by a factor, and relative norm
 * values mapped onto a channel's basic range, user range or display range. On FW110 firmware,
 * channels with an index below 3 also get their norm values remapped between the user range and
 * the full norm span.
 */
using valviRel.common_lib.Model;
using System;
using System.Collections.Generic;

namespace valviRel.de90_support_lib.Model
{
	/// <summary>
	/// Holds per-channel scaling state built once from a DE90_Parameter_DataClass, so a caller
	/// needs a new instance to pick up a different parameter set.
	/// </summary>
	internal class ParameterConverter
	{
		#region Member Variables

		/// <summary>
		/// Scale data per channel, indexed by KanalListeClass.KanalToInt; GetScaleInfo and
		/// GetUnitClass only read indices that lie inside this array.
		/// </summary>
		private ScaleInfoClass[] MyScaleInfo = new ScaleInfoClass[DE90_Model.MAX_INPUT_CHANNEL+1];
		/// <summary>
		/// Kept from the parameter set so CalcFW110Norm2AnzNorm and CalcFW110AnzNorm2Norm can
		/// decide whether the FW110 remapping applies.
		/// </summary>
		private DeviceInfo.FirmwareVersion FirmwareVersion;
		private Boolean IsSchaltpunkteRelativToEingestellemMessbereich;
		#endregion Member Variables

		#region Constructor

		public ParameterConverter(DE90_Parameter_DataClass parameters)
		{
			FirmwareVersion = parameters.GetFWVersion();
			IsSchaltpunkteRelativToEingestellemMessbereich = parameters.IsSchaltpunkteRelativeToEingestelltemMB;

			// Fills indices 0 to MAX_INPUT_CHANNEL-1, mapping each index back to its channel with
			// Int2Kanal so ScaleInfoClass is built for that channel from the same parameter set.
			for (Int32 i = 0; i < DE90_Model.MAX_INPUT_CHANNEL; i++)
			{
				MyScaleInfo[i] = new ScaleInfoClass(KanalListeClass.Int2Kanal(i), parameters);
			}
		}

		#endregion Constructor


		#region FW110

		/// <summary>
		/// Rescales a norm value so that the user range [norm_user_Range_min, norm_user_Range_max]
		/// covers the full span NORM_WERT.MIN..MAX. For example, with a user range of 0.2..0.6, an
		/// input of 0.4 lies halfway and becomes (MIN+MAX)/2. On other firmware, or for channel
		/// index 3 and up, the input is returned unchanged.
		/// </summary>
		public double CalcFW110Norm2AnzNorm(KanalListeClass.KANAL_LISTE kanal, double norm_in)
		{
			double result = norm_in;
			ScaleInfoClass scaleInfo = GetScaleInfo(kanal);
			
			// Both conditions must hold, otherwise result keeps norm_in; RelativANZ2Display
			// depends on this pass-through for non-FW110 devices.
			if( (FirmwareVersion.Is_DE90_FW110()) &&
				(KanalListeClass.KanalToInt(kanal) < 3) )
			{
				result = norm_in - scaleInfo.norm_user_Range_min;
				result /= (scaleInfo.norm_user_Range_max - scaleInfo.norm_user_Range_min);
				result *= (NORM_WERT.MAX - NORM_WERT.MIN);
				result += NORM_WERT.MIN;
			}

			return result;
		}


		/// <summary>
		/// Exact inverse of CalcFW110Norm2AnzNorm: it maps the full norm span back into the user
		/// range, under the same firmware and channel condition. With the user range 0.2..0.6,
		/// (MIN+MAX)/2 returns to 0.4. Display2RelativANZ calls it after scaling, so a value read
		/// and written back round-trips.
		/// </summary>
		public double CalcFW110AnzNorm2Norm(KanalListeClass.KANAL_LISTE kanal, double norm_in)
		{
			double result = norm_in;
			ScaleInfoClass scaleInfo = GetScaleInfo(kanal);

			if ((FirmwareVersion.Is_DE90_FW110()) &&
				(KanalListeClass.KanalToInt(kanal) < 3))
			{
				result = norm_in - NORM_WERT.MIN;
				result /= (NORM_WERT.MAX-NORM_WERT.MIN);
				result *= (scaleInfo.norm_user_Range_max - scaleInfo.norm_user_Range_min);
				result += scaleInfo.norm_user_Range_min;
			}

			return result;
		}

		#endregion FW110


		/// <summary>
		/// Turns a raw parameter string into display text by choosing a converter from the item's
		/// scale type. Only ABSOLUTE and ABSOLUTE_TIME can set errStatus to something other than
		/// OK. zuordnung is used only by relGMB_RELAIS and relParam. INVALID yields an empty
		/// string, and any scale type not listed throws.
		/// </summary>
		public String ParameterValue2Display(DE90_ParameterItem param_item,
											String pv, 
											out ErrorStatus errStatus, 
											KanalListeClass.KANAL_LISTE zuordnung)
		{
			String result = "";
			errStatus = ErrorStatus.OK;
			DE90_ParameterListe.DE90_PARAMETER_LISTE pi = param_item.ParameterIndex;
			DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST st = param_item.ScaleType;
			DE90_ParameterDefineItem pd = param_item.ParamDefine;
			Double scaleFactor = param_item.ScaleFactor;

			switch (st)
			{
				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.ABSOLUTE:
					result = Absolute2Display(pv, ref param_item, ref pd, out errStatus);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.ABSOLUTE_TIME:
					result = AbsoluteTime2Display(pv, ref pd, scaleFactor, out errStatus);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB1:
					{
						// The value stays in the basic range's own unit only when the parameter's
						// unit is the K1 basic-range pressure unit; otherwise RelativGMB2Display
						// converts it to the display unit.
						Boolean gmbUnit = (pd.ParaEinheit == DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_PRESSURE_GMB);
						result = RelativGMB2Display(KanalListeClass.KANAL_LISTE.K1, pv, gmbUnit, false);
					}
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relMB1:
					result = RelativMB2Display(KanalListeClass.KANAL_LISTE.K1, pv);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB2:
					{
						Boolean gmbUnit = (pd.ParaEinheit == DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_PRESSURE_GMB);
						result = RelativGMB2Display(KanalListeClass.KANAL_LISTE.K2, pv, gmbUnit, false);
					}
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB3:
					{
						// K3 always stays in basic-range units here, whatever the parameter's unit
						// option is.
						Boolean gmbUnit = true;
						result = RelativGMB2Display(KanalListeClass.KANAL_LISTE.K3, pv, gmbUnit, false);
					}
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB3_OFFSET:
					{
						// Offset variants pass relFlag true and gmbUnit false, so the value is
						// scaled as a relative quantity and then shown in the display unit.
						Boolean gmbUnit = false;
						Boolean relFlag = true;
						result = RelativGMB2Display(KanalListeClass.KANAL_LISTE.K3, pv, gmbUnit, relFlag);
					}
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relMB2:
					result = RelativMB2Display(KanalListeClass.KANAL_LISTE.K2, pv);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relMB3:
					result = RelativMB2Display(KanalListeClass.KANAL_LISTE.K3, pv);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ1:
					result = RelativANZ2Display(KanalListeClass.KANAL_LISTE.K1, pv);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ1_OFFSET:
					result = RelativANZ2Display(KanalListeClass.KANAL_LISTE.K1, pv, true);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ2:
					result = RelativANZ2Display(KanalListeClass.KANAL_LISTE.K2, pv);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ2_OFFSET:
					result = RelativANZ2Display(KanalListeClass.KANAL_LISTE.K2, pv, true);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB_RELAIS:
					// The channel comes from the caller's zuordnung rather than from the scale
					// type, so one relay parameter can follow whichever channel it is assigned to.
					result = RelativANZ2Display(zuordnung, pv);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB1_OFFSET:
					{
						Boolean gmbUnit = false;
						Boolean relFlag = true;
						result = RelativGMB2Display(KanalListeClass.KANAL_LISTE.K1, pv, gmbUnit, relFlag);
					}
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB2_OFFSET:
					{
						Boolean gmbUnit = false;
						Boolean relFlag = true;
						result = RelativGMB2Display(KanalListeClass.KANAL_LISTE.K2, pv, gmbUnit, relFlag);
					}
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ3:
					result = RelativANZ2Display(KanalListeClass.KANAL_LISTE.K3, pv);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ3_OFFSET:
					result = RelativANZ2Display(KanalListeClass.KANAL_LISTE.K3, pv, true);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relParam:
					result = RelativeValue2Display(pv, zuordnung);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.INVALID:
					result = "";
					break;

				default:
					throw new Exception("UNSUPPORTED SCALETYPE: " + st.ToString());
			}
			return result;
		}




		/// <summary>
		/// Converts user-entered display text back into the raw parameter string, with one case for
		/// each scale type handled by ParameterValue2Display. Only the ABSOLUTE case can change
		/// errStatus. INVALID returns an empty string, and any scale type not listed throws.
		/// </summary>
		public String Display2ParameterValue(DE90_ParameterItem param_item,
										String dv,
										out ErrorStatus errStatus,
										KanalListeClass.KANAL_LISTE zuordnung)
		{
			String result = "";
			DE90_ParameterListe.DE90_PARAMETER_LISTE pi = param_item.ParameterIndex;
			DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST st = param_item.ScaleType;
			DE90_ParameterDefineItem pd = param_item.ParamDefine;
			Double scaleFactor = param_item.ScaleFactor;

			errStatus = ErrorStatus.OK;

			String pvStr = dv;
			// For every type except STRING, only the text before the first space is kept, so "12.5
			// mbar" becomes "12.5". Text without a space is kept whole, and an empty string stays
			// empty.
			if (pd.Type != DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.STRING)
			{
				pvStr = dv.Split(' ')[0];	// Einheit abschneiden
			}


			switch (st)
			{
				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.ABSOLUTE:
					result = Display2Absolute(pvStr, ref pd, out errStatus);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.ABSOLUTE_TIME:
					result = Display2AbsoluteTime(pvStr, scaleFactor);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB1:
					{
						Boolean gmbUnit = (pd.ParaEinheit == DE90_ParameterDefine.PARA_EINHEIT_OPTION.K1_PRESSURE_GMB);
						result = Display2RelativGMB(KanalListeClass.KANAL_LISTE.K1, pvStr, gmbUnit, false);
					}
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relMB1:
					result = Display2RelativMB(KanalListeClass.KANAL_LISTE.K1, pvStr);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB2:
					{
						Boolean gmbUnit = (pd.ParaEinheit == DE90_ParameterDefine.PARA_EINHEIT_OPTION.K2_PRESSURE_GMB);
						result = Display2RelativGMB(KanalListeClass.KANAL_LISTE.K2, pvStr, gmbUnit, false);
					}
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB3:
					{
						Boolean gmbUnit = true;
						result = Display2RelativGMB(KanalListeClass.KANAL_LISTE.K3, pvStr, gmbUnit, false);
					}
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relMB2:
					result = Display2RelativMB(KanalListeClass.KANAL_LISTE.K2, pvStr);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relMB3:
					result = Display2RelativMB(KanalListeClass.KANAL_LISTE.K3, pvStr);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ1:
					result = Display2RelativANZ(KanalListeClass.KANAL_LISTE.K1, pvStr);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ1_OFFSET:
					result = Display2RelativANZ(KanalListeClass.KANAL_LISTE.K1, pvStr, true);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ2:
					result = Display2RelativANZ(KanalListeClass.KANAL_LISTE.K2, pvStr);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ2_OFFSET:
					result = Display2RelativANZ(KanalListeClass.KANAL_LISTE.K2, pvStr, true);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB_RELAIS:
					result = Display2RelativRelais(pvStr, zuordnung, pd);
					// Like the display direction, this converts against the display range of the
					// channel given in zuordnung.
					result = Display2RelativANZ(zuordnung, pvStr);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB1_OFFSET:
					{
						Boolean gmbUnit = false;
						Boolean relFlag = true;
						result = Display2RelativGMB(KanalListeClass.KANAL_LISTE.K1, pvStr, gmbUnit, relFlag);
					}
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB2_OFFSET:
					{
						Boolean gmbUnit = false;
						Boolean relFlag = true;
						result = Display2RelativGMB(KanalListeClass.KANAL_LISTE.K2, pvStr, gmbUnit, relFlag);
					}
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relGMB3_OFFSET:
					{
						Boolean gmbUnit = false;
						Boolean relFlag = true;
						result = Display2RelativGMB(KanalListeClass.KANAL_LISTE.K3, pvStr, gmbUnit, relFlag);
					}
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ3:
					result = Display2RelativANZ(KanalListeClass.KANAL_LISTE.K3, pvStr);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relANZ3_OFFSET:
					result = Display2RelativANZ(KanalListeClass.KANAL_LISTE.K3, pvStr, true);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.relParam:
					result = Display2RelativeValue(pvStr, zuordnung);
					break;

				case DE90_Parameter_DataClass.DE90_SCALE_TYPE_LIST.INVALID:
					result = "";
					break;

				default:
					throw new Exception("UNSUPPORTED SCALETYPE: " + st.ToString());
			}
			return result;
		}


		#region Helper


		//------------ Hilfsfunktionen ------------------

		private Int32 FindListIndex(String str, ref List<String> l)
		{
			// Returns the index of the first entry equal to str, ignoring case by comparing
			// upper-cased copies. Returns -1 when the list is empty or holds no match, and the
			// loop stops at the first hit.
			int result = -1;

			for (int i = 0; (i < l.Count) && (result == -1); i++)
				if (str.ToUpper() == l[i].ToUpper())
					result = i ;							

			return result;
		}

		/// <summary>
		/// Integer counterpart: returns the first index holding x, or -1 if there is none, so with
		/// duplicates the earliest position wins.
		/// </summary>
		private Int32 FindListIndex(Int32 x, ref List<Int32> l)
		{
			int result = -1;

			for (int i = 0; (i < l.Count) && (result == -1); i++)
				if (x == l[i])
					result = i;

			return result;
		}

		#endregion //Helper


		/// <summary>
		/// Checks a proposed user range start or end against the channel's basic range. The other
		/// end comes from the current user range, both ends are in display units, and turndown =
		/// |bis - von| / |basic range span|. For example, a basic range of 0..100 with a user range
		/// of 0..25 gives 0.25, which is accepted if MaxTurnDown &lt;= 0.25. Parameters other than
		/// the six user-range ones, and an inactive K3, return true without checking.
		/// </summary>
		public Boolean ValidateTurnDown(DE90_ParameterItem parm, string new_value)
		{
			Boolean result = false;
			DE90_ParameterListe.DE90_PARAMETER_LISTE i = parm.ParameterIndex;
			int kanalindex = 0;
			Double von = 0;
			Double bis = 1;

			ScaleInfoClass scaleInfo = null;

			switch (i)
			{
				// For a start value, the new text becomes von and the stored user range end,
				// converted to display units, becomes bis; the _ENDE cases swap these roles.
				case DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_USER_RANGE_ANF:
					kanalindex = 1;
					scaleInfo = GetScaleInfo((KanalListeClass.KANAL_LISTE)kanalindex);
					von = Utilities.Converter.StringToDouble(new_value);
					bis = scaleInfo.ToAnzeigenEinheit(scaleInfo.Anwender_Messbereich_Ende);
					break;
				case DE90_ParameterListe.DE90_PARAMETER_LISTE.K1_USER_RANGE_ENDE:
					kanalindex = 1;
					scaleInfo = GetScaleInfo((KanalListeClass.KANAL_LISTE)kanalindex);
					von = scaleInfo.ToAnzeigenEinheit(scaleInfo.Anwender_Messbereich_Anfang);
					bis = Utilities.Converter.StringToDouble(new_value);
					break;
				case DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_RANGE_ANF:
					kanalindex = 2;
					scaleInfo = GetScaleInfo((KanalListeClass.KANAL_LISTE)kanalindex);
					von = Utilities.Converter.StringToDouble(new_value);
					bis = scaleInfo.ToAnzeigenEinheit(scaleInfo.Anwender_Messbereich_Ende);
					break;
				case DE90_ParameterListe.DE90_PARAMETER_LISTE.K2_USER_RANGE_ENDE:
					kanalindex = 2;
					scaleInfo = GetScaleInfo((KanalListeClass.KANAL_LISTE)kanalindex);
					von = scaleInfo.ToAnzeigenEinheit(scaleInfo.Anwender_Messbereich_Anfang);
					bis = Utilities.Converter.StringToDouble(new_value);
					break;
				case DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_USER_RANGE_ANF:
					kanalindex = 3;
					scaleInfo = GetScaleInfo((KanalListeClass.KANAL_LISTE)kanalindex);
					// An inactive K3 input clears scaleInfo so the check below is skipped and the
					// value is accepted.
					if ((scaleInfo.InputActive == true))
					{
						von = Utilities.Converter.StringToDouble(new_value);
						bis = scaleInfo.ToAnzeigenEinheit(scaleInfo.Anwender_Messbereich_Ende);
					}
					else
					{
						scaleInfo = null;
					}
					break;
				case DE90_ParameterListe.DE90_PARAMETER_LISTE.K3_USER_RANGE_ENDE:
					kanalindex = 3;
					scaleInfo = GetScaleInfo((KanalListeClass.KANAL_LISTE)kanalindex);
					if ((scaleInfo.InputActive == true))
					{
						von = scaleInfo.ToAnzeigenEinheit(scaleInfo.Anwender_Messbereich_Anfang);
						bis = Utilities.Converter.StringToDouble(new_value);
					}
					else
					{
						scaleInfo = null;
					}
					break;
			}


			if (scaleInfo != null)
			{
				Double gmb_start = scaleInfo.ToAnzeigenEinheit(scaleInfo.Grundmessbereich_Anfang);
				Double gmb_ende = scaleInfo.ToAnzeigenEinheit(scaleInfo.Grundmessbereich_Ende);

				// Abs makes the ratio independent of whether the range is ascending or descending;
				// a basic range with zero span divides by zero and yields Infinity or NaN in
				// Double.
				Double turndown = System.Math.Abs(bis - von) / System.Math.Abs(gmb_ende - gmb_start);

				// Accepts only ratios from MaxTurnDown up to 1.0, so a user range wider than the
				// basic range is rejected.
				result = ((turndown >= scaleInfo.MaxTurnDown) && (turndown <= 1.0));
			}
			else
			{
				result = true;
			}




			return result;
		}


		/// <summary>
		/// "Kundenspezifischer Volumenstrom"
		/// wandelt rel. Volumenstrom (0%..100%) in absolute Darstellung (0..MaxVolumenstrom) um
		/// </summary>
		/// <param name="val_string"></param>
		/// <param name="kanal"></param>
		/// <returns></returns>
		private String RelativeValue2Display(String val_string, KanalListeClass.KANAL_LISTE kanal)
		{
			String result = "";

			// The raw value is a fraction of the maximum flow, so it is multiplied by
			// MaxVolumenstrom; for example, 0.5 with a maximum of 200 gives 100, formatted with 3
			// decimals.
			Double relVal = Utilities.Converter.StringToDouble(val_string);

			ScaleInfoClass scale_info = GetScaleInfo(kanal);
			// If no scale info exists for the channel, the result stays an empty string.
			if (scale_info != null)
			{
				Double MaxAbsVal = (Double)scale_info.MaxVolumenstrom;
				result = Utilities.Converter.FloatToString((Single)(relVal * MaxAbsVal), 3);
			}
			return result;
		}

		/// <summary>
		/// "Kundenspezifischer Volumenstrom"
		/// wandelt absolute Darstellung (0..MaxVolumenstrom) in rel. Volumenstrom (0%..100%) um
		/// </summary>
		/// <param name="display_value"></param>
		/// <param name="kanal"></param>
		/// <returns></returns>
		private String Display2RelativeValue(String display_value, KanalListeClass.KANAL_LISTE kanal)
		{
			// Starts as "0", so a missing scale info yields "0" rather than an empty string.
			String result = "0";
			
			ScaleInfoClass scale_info = GetScaleInfo(kanal);
			if (scale_info != null)
			{
				Double MaxAbsVal = (Double)scale_info.MaxVolumenstrom;
				// Divides the entered flow by MaxVolumenstrom, the inverse of
				// RelativeValue2Display: 100 with a maximum of 200 gives 0.5. A maximum of 0 gives
				// Infinity or NaN in Double instead of throwing.
				result = Utilities.Converter.FloatToString((Single)(Utilities.Converter.StringToDouble(display_value) / MaxAbsVal), -1);
			}
			return result;
		}

		/// <summary>
		/// Writes a diagnostic line to the console; direction true labels it Display2Abs and false
		/// labels it Abs2Display. It does not change errStatus.
		/// </summary>
		private void Abs2DisplayShowError(Boolean direction, Int32 p_index, String p_value)
		{
			String err = "Error " + (direction ? "Display2Abs" : "Abs2Display");
			err += " " + p_index.ToString() + "Value: " + p_value;
			Console.WriteLine(err);
		}


		#region Absolut and AbsoluteTime Services


		/// <summary>
		/// Finds the channel from the name of the parameter's unit enum, checking "K1", then "K2",
		/// then "K3", and takes that channel's decimal count. When the name contains none of these,
		/// the result is replaced by 2.
		/// </summary>
		private Int32 GetNk(ref DE90_ParameterItem pi)
		{
			Int32 result = 0;
			DE90_ParameterDefineItem pd = pi.ParamDefine;
			KanalListeClass.KANAL_LISTE kanal = KanalListeClass.KANAL_LISTE.ERROR;

			if (pd.ParaEinheit.ToString().Contains("K1"))
			{
				kanal = KanalListeClass.KANAL_LISTE.K1;
			}
			else if (pd.ParaEinheit.ToString().Contains("K2"))
			{
				kanal = KanalListeClass.KANAL_LISTE.K2;
			}
			else if (pd.ParaEinheit.ToString().Contains("K3"))
			{
				kanal = KanalListeClass.KANAL_LISTE.K3;
			}

			result = GetScaleInfo(kanal).GetNachkomma();

			if(kanal == KanalListeClass.KANAL_LISTE.ERROR)
			{
				result = 2;
			}

			return result;
		}

		/// <summary>
		/// Converts an ABSOLUTE raw value according to the display type: plain value, combo box
		/// entry, check box text, or a bit pattern. Combo box and check box texts are passed
		/// through localisation before they are returned.
		/// </summary>
		private String Absolute2Display(String param_value, ref DE90_ParameterItem pi, ref DE90_ParameterDefineItem pd, out ErrorStatus errStatus)
		{
			String result = "";
			DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST dt = pd.DisplayType;
			int i;
			errStatus = ErrorStatus.OK;



			switch (dt)
			{
				case DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.Value:
					result = param_value;
					if (pd.Type == DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.STRING)
					{
						// For strings, only the length is checked: longer than StringLength means
						// OverRange, and the text is returned as given.
						errStatus = param_value.Length > pd.StringLength ? ErrorStatus.OverRange : ErrorStatus.OK;
					}
					else
					{
						Double minV = Utilities.Converter.StringToDouble(pd.MinValue);
						Double maxV = Utilities.Converter.StringToDouble(pd.MaxValue);
						Double actV = Utilities.Converter.StringToDouble(param_value);
						// Numeric values are re-formatted with the channel's decimal count from
						// GetNk before the range check.
						result = Utilities.Converter.DoubleToString(actV, GetNk(ref pi));
						if (actV < minV)
						{
							errStatus = ErrorStatus.UnderRange;
						}
						// Checked after the underrange test, so if MinValue were above MaxValue, a
						// value outside both bounds would report OverRange.
						if (actV > maxV)
						{
							errStatus = ErrorStatus.OverRange;
						}
					}
					break;

				case DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.ComboBox:
					i = Utilities.Converter.StringToInt32(param_value);
					// The raw number must appear in ValueList; its position picks the text from
					// StringList, and a StringList shorter than that position also counts as Fail.
					if (pd.ValueList.Contains(i))
					{
						int index = FindListIndex(i, ref pd.ValueList);
						if ((index >= 0) && (index < pd.StringList.Count))
						{
							result = pd.StringList[index];
							result = valviRel.Localisation.Localisation.LocalisationParameterValue(result, Localisation.Localisation.RESOURCES.DE90_Parameter);
						}
						else
						{
							errStatus = ErrorStatus.Fail;
							Abs2DisplayShowError(false, pd.ParameterIndex, param_value);
						}
					}
					else
					{
						errStatus = ErrorStatus.Fail;
						Abs2DisplayShowError(false, pd.ParameterIndex, param_value);
					}
					break;

				case DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.CheckBox:
					{
						Int32 index = Utilities.Converter.StringToInt32(param_value);
						// A check box expects at least two entries in ValueList and StringList:
						// index 0 and 1 give the two texts, and any other raw value gives Fail.
						if (index == pd.ValueList[0])
						{
							result = pd.StringList[0];
						}
						else
						{
							if (index == pd.ValueList[1])
							{
								result = pd.StringList[1];
							}
							else                        // String kommt nicht aus der Liste
							{
								errStatus = ErrorStatus.Fail;
								Abs2DisplayShowError(false, pd.ParameterIndex, param_value);
							}
						}
						// Runs on every path, including Fail, where the text passed in is still
						// empty.
						result = valviRel.Localisation.Localisation.LocalisationParameterValue(result, Localisation.Localisation.RESOURCES.DE90_Parameter);
					}
					break;

				case DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.FLAGS:
					result = "";

					// Builds 16 characters from bit 15 down to bit 0 using the item's own bit
					// state rather than param_value: '1' for set, '0' for clear, and 'x' when
					// GetBit returns null.
					for (Int32 bit = 15; bit >= 0; bit--)
					{
						bool? b = (pi.GetBit(bit));
						char bit_char = 'x';
						if(b == false)
						{
							bit_char = '0';
						}
						if (b == true)
						{
							bit_char = '1';
						}
						result += bit_char;
					}

					break;
			}

			return result;
		}


		/// <summary>
		/// Handles an ABSOLUTE value in the display-to-raw direction. It follows Absolute2Display,
		/// but the numeric text is not re-formatted and no localisation is applied.
		/// </summary>
		private String Display2Absolute(String param_value, ref DE90_ParameterDefineItem pd, out ErrorStatus errStatus)
		{
			String result = "";
			DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST dt = pd.DisplayType;
			int i;
			errStatus = ErrorStatus.OK;

			switch (dt)
			{
				case DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.Value:
					result = param_value;
					if (pd.Type == DE90_Parameter_DataClass.DE90_PARAMETER_TYPE_LIST.STRING)
					{
						errStatus = param_value.Length > pd.StringLength ? ErrorStatus.OverRange : ErrorStatus.OK;
					}
					else
					{
						Double minV = Utilities.Converter.StringToDouble(pd.MinValue);
						Double maxV = Utilities.Converter.StringToDouble(pd.MaxValue);
						// The numeric text is returned as entered; only errStatus shows whether it
						// lies within MinValue..MaxValue.
						Double actV = Utilities.Converter.StringToDouble(param_value);
						if (actV < minV)
						{
							errStatus = ErrorStatus.UnderRange;
						}
						if (actV > maxV)
						{
							errStatus = ErrorStatus.OverRange;
						}
					}
					break;

				case DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.ComboBox:
					i = Utilities.Converter.StringToInt32(param_value);
					if (pd.ValueList.Contains(i))
					{
						int index = FindListIndex(i, ref pd.ValueList);
						if ((index >= 0) && (index < pd.StringList.Count))
						{
							result = pd.StringList[index];
						}
						else
						{
							errStatus = ErrorStatus.Fail;
							Abs2DisplayShowError(true, pd.ParameterIndex, param_value);
						}
					}
					else
					{
						errStatus = ErrorStatus.Fail;
						Abs2DisplayShowError(true, pd.ParameterIndex, param_value);
					}
					break;

				case DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.CheckBox:
					{
						Int32 p = Utilities.Converter.StringToInt32(param_value);
						if (p == pd.ValueList[0])
						{
							result = pd.StringList[0];
						}
						else
						{
							if (p == pd.ValueList[1])
							{
								result = pd.StringList[1];
							}
							else                        // String kommt nicht aus der Liste
							{
								errStatus = ErrorStatus.Fail;
								Abs2DisplayShowError(true, pd.ParameterIndex, param_value);
							}
						}
					}
					break;

				case DE90_Parameter_DataClass.DE90_DISPLAY_TYPE_LIST.FLAGS:
					result = "";
					// Produces 32 characters from bit 31 down to bit 0; for example, "5" gives 29
					// zeros followed by "101".
					int ii = Utilities.Converter.StringToInt32(param_value);
					for (int bit = 31; bit >= 0; bit--)
					{
						result += ((ii & (1 << bit)) != 0) ? "1" : "0";
					}

					break;
			}

			return result;
		}


		/// <summary>
		/// Checks the unsigned raw time against MinValue and MaxValue, then divides it by
		/// scaleFactor. For example, 1500 with a factor of 1000 gives 1.5, printed by
		/// Double.ToString in the current culture. The range status does not change the returned
		/// text.
		/// </summary>
		private String AbsoluteTime2Display(String pv, ref DE90_ParameterDefineItem pd, Double scaleFactor, out ErrorStatus errStatus)
		{
			UInt32 wert = Utilities.Converter.StringToUInt32(pv);
			errStatus = ErrorStatus.OK;

			if (wert < Utilities.Converter.StringToInt32(pd.MinValue))
			{
				errStatus = ErrorStatus.UnderRange;
			}
			if (wert > Utilities.Converter.StringToInt32(pd.MaxValue))
			{
				errStatus = ErrorStatus.OverRange;
			}



			return ((wert / scaleFactor)).ToString();
		}


		#endregion



		/// <summary>
		/// Maps srcValue from one scale to another: it subtracts the source offset, scales by
		/// dest.Span / src.Span, and adds the destination offset. For example, with src offset 0
		/// and span 100 and dest offset 10 and span 50, the value 40 gives 30. With relFlag true,
		/// both offsets are skipped, so 40 gives 20.
		/// </summary>
		private Double CalcValue_obsolet(ScaleType src, ScaleType dest, Double srcValue, Boolean relFlag)
		{
			//src      = (value - src.offset)/src.span
			//dest     = (value - dest.offset)/dest.span
			//(value - src.offset)/src.span = (value - dest.offset)/dest.span
			//(value - src.offset)*dest.span = (value - dest.offset)*src.span
			//value*dest.span - src.offset*dest.span = value*src.span - dest.offset*src.span
			//value*(dest.span-src.span) = src.offset*dest.span - dest.offset*src.span
			//value = (src.offset*dest.span - dest.offset*src.span)/(dest.span-src.span)

			Double result = 0.0;

			if (relFlag == false)
			{
				srcValue -= src.Offset;
			}

			result = srcValue / src.Span * dest.Span;

			if (relFlag == false)
			{
				result += dest.Offset;
			}
			return result;
		}

		/// <summary>
		/// Maps a raw norm value onto the channel's basic range with ScaleConv, passing relFlag
		/// along. When gmbUnit is false it then converts the result to the display unit, and
		/// formats it with the channel's decimal count.
		/// </summary>
		private String RelativGMB2Display(KanalListeClass.KANAL_LISTE kanal, String pv, Boolean gmbUnit, Boolean relFlag)
		{
			// relative Parameter (%)
			// Reading: Umrechnung in mbar
			// Writing: Umrechnung in %

			Double pv_rel2mbar = Utilities.Converter.StringToDouble(pv);

			ScaleInfoClass scale_info = GetScaleInfo(kanal);
			int n = scale_info.GetNachkomma();
			ScaleType rel = new ScaleType();
			rel.MinValue = NORM_WERT.MIN;
			rel.MaxValue = NORM_WERT.MAX;
			ScaleType abs = scale_info.GetRange(kanal, ScaleInfoClass.RangeType.GRUNDMESSBEREICH);

			// The conversion runs from the norm scale (NORM_WERT.MIN..MAX) to the absolute range;
			// Display2RelativGMB calls ScaleConv the other way round.
			Double tmp = rel.ScaleConv(abs, pv_rel2mbar, relFlag);

			if (gmbUnit == false)
			{
				tmp = scale_info.ToAnzeigenEinheit(tmp);
			}

			String result = Utilities.Converter.FloatToString((Single)tmp, n);
			return result;
		}

		// relative Parameter (%)
		// Umrechnung in anwenderspez. Messbereich
		//	Reading: Umrechnung in mbar
		//	Writing: Umrechnung in %
		// relFlag = false ==> Parameter ist ein Offset, nicht adjustiert am Messbereichsanfang
		private String RelativMB2Display(KanalListeClass.KANAL_LISTE kanal, String pv, Boolean relFlag = false)
		{
			// Same mapping as RelativGMB2Display but onto the user range; no unit conversion is
			// applied afterwards.
			Double pv_rel2MB = Utilities.Converter.StringToDouble(pv);

			ScaleInfoClass scale_info = GetScaleInfo(kanal);
			int n = scale_info.GetNachkomma();
			ScaleType abs = scale_info.GetRange(kanal, ScaleInfoClass.RangeType.ANWENDWER_MESSBEREICH);
			ScaleType rel = new ScaleType();
			rel.MinValue = NORM_WERT.MIN;
			rel.MaxValue = NORM_WERT.MAX;

			Double tmp = rel.ScaleConv(abs, pv_rel2MB, relFlag);

			String result = Utilities.Converter.FloatToString((Single)tmp, n);
			return result;
		}

		private String RelativANZ2Display(KanalListeClass.KANAL_LISTE kanal, String pv, Boolean relFlag = false)
		{
			String result = "";

			// relative Parameter (%)
			// Umrechnung in anwenderspez. Anzeigebereich
			//	Reading: Umrechnung in mbar
			//	Writing: Umrechnung in %
			// relFlag = false ==> Parameter ist ein Offset, nicht adjustiert am Messbereichsanfang
			Double pv_rel2ANZ = Utilities.Converter.StringToDouble(pv);

			ScaleInfoClass scale_info = GetScaleInfo(kanal);
			Int32 n = scale_info.GetNachkomma();
			ScaleType abs = scale_info.GetRange(kanal, ScaleInfoClass.RangeType.ANZEIGEBEREICH);
			ScaleType rel = new ScaleType();
			rel.MinValue = NORM_WERT.MIN;
			rel.MaxValue = NORM_WERT.MAX;


			// The FW110 remap runs on the norm value before scaling onto the display range, so on
			// FW110 channels below index 3 the user range spans the whole display range.
			pv_rel2ANZ = CalcFW110Norm2AnzNorm(kanal, pv_rel2ANZ);

			Double tmp = rel.ScaleConv(abs, pv_rel2ANZ, relFlag);

			result = Utilities.Converter.FloatToString((Single)tmp, n);
			return result;
		}

		private bool IsActiveAnzeigebereich_obsolet(KanalListeClass.KANAL_LISTE kanal)
		{
			ScaleInfoClass scale_info = GetScaleInfo(kanal);
			if (scale_info != null)
			{
				if ((kanal == KanalListeClass.KANAL_LISTE.K1) || (kanal == KanalListeClass.KANAL_LISTE.K2))
				{
					if(scale_info.Messmodus != DE90_Parameter_DataClass.MESSMODUS_LIST.PT)
					{
						if(GetUnitClass(kanal) == UNIT_CLASS.PRESSURE)
						{
							//	aktiv
						}
						else					//Differenz angezeigt
						{
							//	im FW110 inaktiv
							//	mindestens ab FW150
							//	im FW150 in Kunden einstellbar 
							//	Schlüssel Anzeigebereich
							//	Parameter 3.13:	Dezimalstellen am anwender-spez. Endwert
							//	Parameter 3.14:	anwender-spez. Endwert Manometer
						}
					}
				}
				else if(kanal == KanalListeClass.KANAL_LISTE.K3)
				{
					if(scale_info.MessmodusK3 != DE90_Parameter_DataClass.MESSMODUS_LIST.PT)
					{
						if(GetUnitClass(kanal) == UNIT_CLASS.PRESSURE)
						{
						//	aktiv
						}
					}

				}
			}

			return true;
		}


		/// <summary>
		/// Moves zuordnung one enum step down. It converts against the display range of that
		/// channel only when the result compares &gt;= ERROR; otherwise it returns pv unchanged.
		/// </summary>
		private String Display2RelativRelais(String pv, KanalListeClass.KANAL_LISTE zuordnung, DE90_ParameterDefineItem pd)
		{
			String result = pv;

			KanalListeClass.KANAL_LISTE kanal = zuordnung - 1;
			if (kanal >= KanalListeClass.KANAL_LISTE.ERROR)
			{
				result = Display2RelativANZ(kanal, pv);
			}


			return result;
		}


		/// <summary>
		/// Multiplies the entered time by scaleFactor and rounds to a whole UInt32; for example,
		/// "1.5" with a factor of 1000 gives "1500". Math.Round uses banker's rounding, so
		/// midpoints go to the even number.
		/// </summary>
		private String Display2AbsoluteTime(String pv, Double scaleFactor)
		{
			Double pvd = Utilities.Converter.StringToDouble(pv);
			Double result = 0;
			result = (UInt32)Math.Round(pvd * scaleFactor);

			return result.ToString();
		}

		// relative Parameter (%)
		// Reading: Umrechnung in %
		// Writing: Umrechnung in mbar
		private String Display2RelativGMB(KanalListeClass.KANAL_LISTE kanal, String pv, Boolean gmbUnit, Boolean relFlag)
		{
			// relative Parameter (%)
			// Reading: Umrechnung in %
			// Writing: Umrechnung in mbar
			Double pv_abs2rel = Utilities.Converter.StringToDouble(pv);

			Double tmp = (Utilities.Converter.StringToDouble(pv));

			ScaleInfoClass scale_info = GetScaleInfo(kanal);
			// The unit is converted before scaling, the reverse order of RelativGMB2Display, so
			// the value is in basic-range units when mapped to norm.
			if (gmbUnit == false)
			{
				tmp = scale_info.ToGrundEinheit(tmp);
			}

			ScaleType abs_measured = scale_info.GetRange(kanal, ScaleInfoClass.RangeType.GRUNDMESSBEREICH);
			ScaleType rel = new ScaleType();
			rel.MinValue = NORM_WERT.MIN;
			rel.MaxValue = NORM_WERT.MAX;

			// Maps from the absolute basic range to the norm scale; the result is formatted with
			// FloatToString's default precision rather than a channel decimal count.
			pv_abs2rel = abs_measured.ScaleConv(rel, tmp, relFlag);


			return Utilities.Converter.FloatToString((Single)pv_abs2rel);
		}

		// relative Parameter (%)
		// Umrechnung in anwenderspez. Messbereich
		//	Reading: Umrechnung in %
		//	Writing: Umrechnung in mbar
		// relFlag = false ==> Parameter ist ein Offset, nicht adjustiert am Messbereichsanfang
		private String Display2RelativMB(KanalListeClass.KANAL_LISTE kanal, String pv, Boolean relFlag = false)
		{
			// relative Parameter (%)
			// Umrechnung in anwenderspez. Messbereich
			//	Reading: Umrechnung in %
			//	Writing: Umrechnung in mbar
			// relFlag = false ==> Parameter ist ein Offset, nicht adjustiert am Messbereichsanfang
			Double pv_abs2rel = Utilities.Converter.StringToDouble(pv);
			Double tmp = (Utilities.Converter.StringToDouble(pv));

			ScaleInfoClass scale_info = GetScaleInfo(kanal);

			ScaleType abs_measured = scale_info.GetRange(kanal, ScaleInfoClass.RangeType.ANWENDWER_MESSBEREICH);
			ScaleType rel = new ScaleType();
			rel.MinValue = NORM_WERT.MIN;
			rel.MaxValue = NORM_WERT.MAX;

			// Inverse of RelativMB2Display: it maps a user-range value back to the norm scale,
			// with no unit conversion.
			pv_abs2rel = abs_measured.ScaleConv(rel, tmp, relFlag);

			return Utilities.Converter.FloatToString((Single)pv_abs2rel);
		}

		private String Display2RelativANZ(KanalListeClass.KANAL_LISTE kanal, String pv, Boolean relFlag = false)
		{
			// relative Parameter (%)
			// Umrechnung in anwenderspez. Anzeigebereich
			//	Reading: Umrechnung in %
			//	Writing: Umrechnung in mbar
			// relFlag = false ==> Parameter ist ein Offset, nicht adjustiert am Messbereichsanfang
			Double pv_abs2rel = Utilities.Converter.StringToDouble(pv);
			Double tmp = (Utilities.Converter.StringToDouble(pv));

			ScaleInfoClass scale_info = GetScaleInfo(kanal);

			ScaleType abs_measured = scale_info.GetRange(kanal, ScaleInfoClass.RangeType.ANZEIGEBEREICH);
			ScaleType rel = new ScaleType();
			rel.MinValue = NORM_WERT.MIN;
			rel.MaxValue = NORM_WERT.MAX;

			// Scales first and then undoes the FW110 remap, the mirror of RelativANZ2Display's
			// order, so reading a value and writing it back gives the same raw value.
			pv_abs2rel = abs_measured.ScaleConv(rel, tmp, relFlag);

			pv_abs2rel = CalcFW110AnzNorm2Norm(kanal, pv_abs2rel);

			return Utilities.Converter.FloatToString((Single)pv_abs2rel);
		}



		/// <summary>
		/// Returns null for channels whose index falls outside MyScaleInfo, for example when
		/// KanalToInt yields a negative value.
		/// </summary>
		private ScaleInfoClass GetScaleInfo(KanalListeClass.KANAL_LISTE kanal)
		{
			ScaleInfoClass result = null;
			int kanalindex = KanalListeClass.KanalToInt(kanal);
			if ((kanalindex >= 0) && (kanalindex < MyScaleInfo.Length))
			{
				result = MyScaleInfo[kanalindex];
			}
			return result;
		}

		/// <summary>
		/// Falls back to PRESSURE when the channel index is out of range.
		/// </summary>
		public UNIT_CLASS GetUnitClass(KanalListeClass.KANAL_LISTE kanal)
		{
			UNIT_CLASS result = UNIT_CLASS.PRESSURE;
			int kanalindex = KanalListeClass.KanalToInt(kanal);
			if ((kanalindex >= 0) && (kanalindex < MyScaleInfo.Length))
			{
				result = MyScaleInfo[kanalindex].UnitClass;
			}
			return result;
		}

		public int GetTableCount(KanalListeClass.KANAL_LISTE kanal)
		{
			// Passes the channel to its own ScaleInfoClass, found through GetScaleInfo.
			return GetScaleInfo(kanal).GetTableCount(kanal);
		}

	}
}
