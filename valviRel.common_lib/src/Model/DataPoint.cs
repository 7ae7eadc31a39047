/*
 * Defines chart points. DataPoint_obsolet has a timestamp, nine Y values and a chart-line enum.
 * DataPoint pairs a timestamp with one Druckwert.
 */
using System;
using valviRel.Utilities;
using valviRel.DeviceInfo;

namespace valviRel.common_lib.Model
{
  public class DataPoint_obsolet
  {
    /// <summary>
    /// Eight chart lines, numbered 0 to 7, matching MAX_CHARTS.
    /// </summary>
    public enum CHART_LINE_LIST
    {
      K1_MW = 0,
      K1_ANZ,
      K2_MW,
      K2_ANZ,
      K3_MW,
      K3_ANZ,
      ANALOGAUSGANG_1,
      ANALOGAUSGANG_2
    }

    public const int MAX_CHARTS = 8;
    public DateTime TimeCode { get; set; }  //!< X-Ergebnis der Messung (Datum und Uhrzeit) 
    public double Y_Value1 { get; set; }
    public double Y_Value2 { get; set; }
    public double Y_Value3 { get; set; }
    public double Y_Value4 { get; set; }
    public double Y_Value5 { get; set; }
    public double Y_Value6 { get; set; }
    public double Y_Value7 { get; set; }
    public double Y_Value8 { get; set; }
    public double Y_Value9 { get; set; }

    public int Index { get; set; }  //! Index

    public DataPoint_obsolet()
    {
      TimeCode = System.DateTime.Now;
      Y_Value1 = 0;
      Y_Value2 = 0;
      Y_Value3 = 0;
      Y_Value4 = 0;
      Y_Value5 = 0;
      Y_Value6 = 0;
      Y_Value7 = 0;
      Y_Value8 = 0;
      Y_Value9 = 0;
    }

    /// <summary>
    /// Declared without override, so it hides Object.ToString: only calls through a
    /// DataPoint_obsolet reference use this format, which shows only Y_Value1.
    /// </summary>
    public String ToString()
    {
      return String.Format("Index {0}, X {1}, Y {2}", Index, TimeCode, Y_Value1);
    }
  }

  public class DataPoint
  {
    public Druckwert Messwert { get; set; }
    public DateTime TimeCode { get; set; }

    /// <summary>
    /// Keeps the given Druckwert reference, not a copy, so later changes to that object show
    /// through this point.
    /// </summary>
    public DataPoint(DateTime dt, Druckwert dw)
    {
      TimeCode = dt;
      Messwert = dw;
    }
  }
}
