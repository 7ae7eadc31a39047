/*
 * Holds one timestamped chart sample with nine numeric channel values and an index. The enum and
 * constant list the chart line identifiers.
 */
using System;

namespace valviRel.de90_support_lib.Model
{
  public class DataPoint
  {
    /// <summary>
    /// There are eight identifiers: mean and display values for K1 to K3, plus two analog outputs.
    /// </summary>
    public enum CHART_LINE_LIST { K1_MW, K1_ANZ, K2_MW, K2_ANZ, K3_MW, K3_ANZ, ANALOGAUSGANG_1, ANALOGAUSGANG_2 };

    /// <summary>
    /// Equals the number of entries in CHART_LINE_LIST.
    /// </summary>
    public const Int32 MAX_CHARTS = 8;

    public DataPoint()
    {
      // Stamps the sample with local time at creation; callers can overwrite it through the
      // setter.
      TimeCode = DateTime.Now;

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

    // Zeitstempel
    public DateTime TimeCode
    {
      get;
      set;
    }

    // Messwert K1
    public Double Y_Value1
    {
      get;
      set;
    }

    // Messwert K2
    public Double Y_Value2
    {
      get;
      set;
    }

    // Messwert K3
    public Double Y_Value3
    {
      get;
      set;
    }

    // Messwert K4 Mittelung
    public Double Y_Value4
    {
      get;
      set;
    }

    // Messwert K5 Anzeigedauer
    public Double Y_Value5
    {
      get;
      set;
    }

    // Messwert K6 Mittelung
    public Double Y_Value6
    {
      get;
      set;
    }

    // Messwert K7 Anzeigedauer
    public Double Y_Value7
    {
      get;
      set;
    }

    // Messwert K8 Analogausgang1
    public Double Y_Value8
    {
      get;
      set;
    }

    // Messwert K9 Analogausgang2
    public Double Y_Value9
    {
      get;
      set;
    }

    /// <summary>
    /// The constructor does not set Index, so it stays 0 until assigned.
    /// </summary>
    public Int32 Index
    {
      get;
      set;
    }

    // Methode überschriebenen
    public override String ToString()
    {
      // Only the first channel value is printed. For example, Index 3 with Y_Value1 2.5 gives
      // "Index 3, X <time>, Y 2.5".
      return String.Format("Index {0}, X {1}, Y {2}", Index, TimeCode, Y_Value1);
    }

  }
}
