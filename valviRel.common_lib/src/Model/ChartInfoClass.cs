/*
 * Holds one chart line: its label, scale, colour and visibility, the latest pressure value with
 * its channel and value type, and that value's history. SetMesswert wraps a text value in a
 * Druckwert and stamps it with the current time. AddDataPoint then appends it to MyDataPoints and
 * hands it to a bounded MesswertSpeicher_Druckwert. MinValue, MaxValue and MeanValue are computed
 * from that store only.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using valviRel.Utilities;


namespace valviRel.common_lib.Model
{
  public class ChartInfoClass
  {
    public string Bezeichnung { get; set; }  // Messstelle: K1, K2 oder K3
    public double ScaleMin { get; set; }
    public double ScaleMax { get; set; }
    public Color DrawingColor { get; set; }
    public bool Visible { get; set; }
    public Druckwert Messwert { get; private set; }
    /// <summary>
    /// Before the first SetMesswert, Nachkomma falls back to 3 and Unit to an empty string.
    /// </summary>
    public int Nachkomma { get { int nk = 3; if (Messwert != null) nk = Messwert.Nachkomma; return nk; } }
    public string Unit { get { string unit = ""; if (Messwert != null) unit = Messwert.UnitAsString; return unit; } }
    public KanalListeClass.KANAL_LISTE Kanal { get; private set; }
    public MesswertSpeicher.MESSWERT_TYP MesswertTyp { get; private set; }
    public List<DataPoint> MyDataPoints { get; set; }
    public MesswertSpeicher_Druckwert MyMesswertspeicher { get; set; }

    public ChartInfoClass(long speicherIntervall_ms, long messintervall_ms)
    {
      MyDataPoints = new List<DataPoint>();
      MyMesswertspeicher = new MesswertSpeicher_Druckwert(speicherIntervall_ms, messintervall_ms);
    }

    public void AddDataPoint(DateTime dt, Druckwert dw_value)
    {
      // MyDataPoints grows with every call and keeps the caller's Druckwert instance. The store
      // keeps clones of only the latest Speicher_Length values, so min, max and mean cover that
      // window, not the whole point list.
      MyDataPoints.Add(new DataPoint(dt, dw_value));
      MyMesswertspeicher.Add(dw_value);
    }

    public void SetMesswert(KanalListeClass.KANAL_LISTE kanal, MesswertSpeicher.MESSWERT_TYP mw_typ, string str_value)
    {
      double val = Converter.StringToDouble(str_value, -1);
      Messwert = new Druckwert(str_value, 3);
      MesswertTyp = mw_typ;
      Kanal = kanal;
      AddDataPoint(DateTime.Now, Messwert);
    }

    /// <summary>
    /// All three statistics are null until a value has been added.
    /// </summary>
    public Druckwert MinValue { get { return MyMesswertspeicher.GetMinValue(); } }

    public Druckwert MaxValue { get { return MyMesswertspeicher.GetMaxValue(); } }

    public Druckwert MeanValue { get { return MyMesswertspeicher.GetMeanValue(); } }
  }
}
