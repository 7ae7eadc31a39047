/*
 * Keeps a rolling history of MeasuringValue samples for three channels, one list per channel. Add
 * clones one sample per channel and appends each through AddMesswert, which drops the oldest entry
 * once the list exceeds Speicher_Length. GetMesswert reads one stored sample as an input, output
 * or displayed number. The min, max and mean methods scan a channel's whole list through it.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;

namespace valviRel.common_lib.Model
{
  public class MesswertSpeicher
  {
    public enum MESSWERT_TYP
    {
      ANZEIGEWERT,
      INPUT,
      OUTPUT,
      // Namen in ea1x_support_lib (EA1x_RealTimeUserControlViewModel: Messwert, Ausgangswert)
      MEASUREMENT = ANZEIGEWERT,
      DISPLAY = OUTPUT
    };

    /// <summary>
    /// Channels map to list indices through KanalListeClass.KanalToInt, so KANAL1 to KANAL3 use
    /// indices 0 to 2.
    /// </summary>
    private const int MAX_CHANNEL = 3;
    private const int MAX_COUNT = 4000000;

    private long Speicherdauer;
    private long Abtastzeit;

    private int _Speicher_Length;
    public int Speicher_Length
    {
      get { return _Speicher_Length; }
      // The setter caps the length at MAX_COUNT, so no channel keeps more than 4,000,000 samples.
      private set { _Speicher_Length = Math.Min(value, MAX_COUNT); }
    }

    private List<MeasuringValue>[] Messwerte = new List<MeasuringValue>[MAX_CHANNEL];

    public MesswertSpeicher(long t_dauer, long t_abtast)
    {
      Speicherdauer = t_dauer;
      Abtastzeit = t_abtast;
      for (int i = 0; i < MAX_CHANNEL; i++)
      {
        Messwerte[i] = new List<MeasuringValue>();
      }
      // Example: t_dauer 60000 and t_abtast 500 give 120 samples; 1000 and 300 give 3.33, rounded
      // to 3. Math.Round rounds halves to even, so 2.5 becomes 2. A non-positive sampling time
      // keeps only the latest sample.
      if (t_abtast > 0)
      {
        double t1 = (double)t_dauer / t_abtast;
        Speicher_Length = (int)Math.Round(t1, 0);
      }
      else
      {
        Speicher_Length = 1;
      }

      Console.WriteLine("-----------------------------");
      Console.WriteLine("SpeicherIntervall: " + t_dauer.ToString());
      Console.WriteLine("Abtastzeit: " + t_abtast.ToString());
      Console.WriteLine("Speicherlänge: " + Speicher_Length.ToString());
      Console.WriteLine("-----------------------------");
    }

    private void AddMesswert(KanalListeClass.KANAL_LISTE kanal, MeasuringValue mw)
    {
      int index = KanalListeClass.KanalToInt(kanal);

      Messwerte[index].Add(mw);
      // Trimming right after appending means a list never holds more than Speicher_Length entries;
      // with a length of 3, the fourth sample drops the first. A length of 0 leaves the list empty
      // after each add.
      if (Messwerte[index].Count > Speicher_Length)
      {
        RemoveMesswert(kanal, 0);
      }
    }

    private void RemoveMesswert(KanalListeClass.KANAL_LISTE kanal, int mw_index)
    {
      int index = KanalListeClass.KanalToInt(kanal);

      // Always removes the head of the channel's list, which is its oldest sample.
      Messwerte[index].RemoveAt(0);
    }

    public void Add(MeasuringValue mw1, MeasuringValue mw2, MeasuringValue mw3)
    {
      // make a copy of the values and store them in the lists:
      MeasuringValue my_Value1 = (MeasuringValue) mw1.Clone();
      // Each sample is cloned before storing, so later changes to the caller's objects do not
      // reach the history; none of the three may be null.
      MeasuringValue my_Value2 = (MeasuringValue)mw2.Clone();
      MeasuringValue my_Value3 = (MeasuringValue)mw3.Clone();

      AddMesswert(KanalListeClass.KANAL_LISTE.KANAL1, my_Value1);
      AddMesswert(KanalListeClass.KANAL_LISTE.KANAL2, my_Value2);
      AddMesswert(KanalListeClass.KANAL_LISTE.KANAL3, my_Value3);
    }
   
    public double GetMesswert(KanalListeClass.KANAL_LISTE kanal, MESSWERT_TYP mw_typ, int mw_index)
    {
      double result = 0;

      int index = KanalListeClass.KanalToInt(kanal);
      // An index outside the stored range, or a type not in the switch, yields 0 rather than an
      // exception; index 0 is the oldest sample.
      if ((mw_index >= 0) && (mw_index < Messwerte[index].Count))
      {
        MeasuringValue mw = Messwerte[index][mw_index];

        switch (mw_typ)
        {
          case MESSWERT_TYP.INPUT:
            result = mw.InputValueDouble;
            break;
          case MESSWERT_TYP.OUTPUT:
            result = mw.OutputValueDouble;
            break;
          case MESSWERT_TYP.ANZEIGEWERT:
            result = mw.MeasuringValueDouble;
            break;
          default:
            break;
        }
      }

      return result;
    }
    
    public double GetMinValue(KanalListeClass.KANAL_LISTE kanal, MESSWERT_TYP typ)
    {
      // An empty channel returns Double.MaxValue because the loop never runs, so callers must
      // check for that value or the count.
      double result = Double.MaxValue;
      int index = KanalListeClass.KanalToInt(kanal);
      int cnt = Messwerte[index].Count;

      for (int i = 0 ; i < Messwerte[index].Count ; i++)
      {
        result = Math.Min(GetMesswert(kanal, typ, i), result);
      }

      return result;
    }

    public double GetMaxValue(KanalListeClass.KANAL_LISTE kanal, MESSWERT_TYP typ)
    {
      // An empty channel returns Double.MinValue, the most negative double, not zero.
      double result = Double.MinValue;
      int index = KanalListeClass.KanalToInt(kanal);

      for (int i = 0; i < Messwerte[index].Count; i++)
      {
        result = Math.Max(GetMesswert(kanal, typ, i), result);
      }

      return result;
    }

    public double GetMeanValue(KanalListeClass.KANAL_LISTE kanal, MESSWERT_TYP typ)
    {
      double result = 0;
      int index = KanalListeClass.KanalToInt(kanal);
      int cnt = Messwerte[index].Count;

      // Sums every stored sample and divides by the count, e.g. 1, 2 and 6 give 3; an empty
      // channel returns 0.
      if (cnt > 0)
      {
        for (int i = 0; i < Messwerte[index].Count; i++)
        {
          result += GetMesswert(kanal, typ, i);
        }
        result = result / (double)cnt;
      }

      return result;
    }
  }
}
