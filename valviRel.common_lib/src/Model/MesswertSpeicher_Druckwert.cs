/*
 * Keeps a rolling history of Druckwert values for one chart line. Its length is the storage
 * duration divided by the sampling interval, rounded and capped at 4,000,000, or 1 when the
 * interval is not positive. Add stores a clone and drops the oldest value once the list grows past
 * that length. The min, max and mean methods scan the whole window by PValue.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using valviRel.Utilities;

namespace valviRel.common_lib.Model
{
  /// <summary>
  /// lesen bzw. speichern der gemessenen Werte
  ///
  /// </summary>
  public class MesswertSpeicher_Druckwert
  {
    public enum MESSWERT_TYP
    {
      ANZEIGEWERT,
      INPUT,
      OUTPUT
    };

    private const int MAX_COUNT = 4000000;

    private long Speicherdauer;
    private long Abtastzeit;

    private int _Speicher_Length;
    public int Speicher_Length
    {
      get { return _Speicher_Length; }
      private set { _Speicher_Length = Math.Min(value, MAX_COUNT); }
    }

    private List<Druckwert> Messwerte = new List<Druckwert>();

    public MesswertSpeicher_Druckwert(long t_dauer, long t_abtast)
    {
      Speicherdauer = t_dauer;
      Abtastzeit = t_abtast;
      if (t_abtast > 0)
      {
        double t1 = (double)t_dauer / t_abtast;
        // Example: 60000 ms over 500 ms gives 120 stored values; halves round to even.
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

    private void AddMesswert(Druckwert dw_value)
    {
      Messwerte.Add(dw_value);
      // Trimming right after each add keeps at most Speicher_Length values, oldest at index 0.
      if (Messwerte.Count > Speicher_Length)
        RemoveMesswert(0);      
    }

    private void RemoveMesswert(int mw_index)
    {
      Messwerte.RemoveAt(mw_index);
     }

    public void Add(Druckwert dw_value)
    {
      // make a copy of the value and store it in the list:
      Druckwert my_Value = (Druckwert)dw_value.Clone();
      AddMesswert(my_Value);
    }
   
    public Druckwert GetMesswert(int mw_index)
    {
      Druckwert dw = null;
      // Returns null for an index outside the window.
      if ((mw_index >= 0) && (mw_index < Messwerte.Count))
      {
        dw = Messwerte[mw_index];        
      }

      return dw;
    }
    
    public Druckwert GetMinValue()
    {
      Druckwert result = null;
     
      for (int i = 0 ; i < Messwerte.Count ; i++)
      {
        Druckwert dw = Messwerte[i];
        // Returns the stored instance itself, not a copy, so changing it changes the history. With
        // equal PValues the oldest one wins because the comparison is strict; null when empty.
        if ((result == null) || (dw.PValue < result.PValue))
        {
          result = dw;
        }
      }

      return result;
    }

    public Druckwert GetMaxValue()
    {
      Druckwert result = null;

      for (int i = 0; i < Messwerte.Count; i++)
      {
        Druckwert dw = Messwerte[i];
        // Same rules as GetMinValue: a stored instance, the oldest on ties, null when empty.
        if ((result == null) || (dw.PValue > result.PValue))
        {
          result = dw;
        }
      }

      return result;
    }

    public Druckwert GetMeanValue()
    {
      Druckwert result = null;
      double summ = 0;
      int count = Messwerte.Count;

      if (count > 0)
      {
        for (int i = 0; i < count; i++)
        {
          summ += Messwerte[i].PValue;
        }

        summ = summ / (double)count;

        // The mean is a clone of the oldest stored value with only PValue replaced, e.g. 2.0, 4.0
        // and 6.0 give 4.0; null when empty.
        result = (Druckwert)Messwerte[0].Clone();
        result.PValue = summ;
      }

      return result;
    }
  }
}
