/*
 * Parses a serial-port reply into up to four MeasuringValue slots. Starting at byte 4,
 * zero-terminated text fields give the channel count, then input, measuring and output text for
 * each channel. After these come four bytes, one per switching point, and the flags they set on
 * the first slot are copied to all active channels. The IsK properties derive what the display
 * shows from ChannelCount and from whether a channel's input and measuring texts differ.
 */
using System;
using valviRel.Utilities;

namespace valviRel.common_lib.Model
{
  [Serializable]
  public class MeasuringValueClass
  {
    public const int MAX_CHANNEL_COUNT = 4;
    public int ChannelCount { get; private set; }
    private MeasuringValue[] Values = new MeasuringValue[MAX_CHANNEL_COUNT]; // Maximal 3 Kanaele + Uhr

    public MeasuringValueClass()
    {
      ChannelCount = 0;
      for (int i = 0; i < Values.Length; i++)
      {
        Values[i] = new MeasuringValue();
      }
    }     

    /// <summary>
    /// Collects single bytes as text from byte_index up to, but not including, the zero byte.
    /// Because byte_index is passed by value, the caller advances its own index by the text length
    /// plus one.
    /// </summary>
    private string GetStringFromBytes(ref byte[] b, int byte_index)
    {
      string my_res = "";

      while ((b[byte_index] != 0) && (byte_index < b.Length))
      {
        my_res += Converter.ByteArrayToString(ref b, byte_index, 1);
        byte_index += 1;
      }
      return my_res;
    }

    /// <summary>
    /// Logik fuer: 
    ///         lichtMaster: Keine aktive SP-Source
    ///         touchIO    : TouchIO [1-3]SP SP1 - Durchfluss, SP2 - Min, SP3 - Hinweis, SP4 - Hinweis)
    /// </summary>
    /// <param name="rx_bytes"></param>
    /// <returns></returns>
    public bool SetValuesFromSioBytes(ref byte[] rx_bytes)
    {
      bool result = true;
      // Example from byte 4: "1\0", "12.0\0", "3.5 bar\0", "4.0\0", then '1','0','0','1'. This
      // gives one channel with input "12.0", measuring "3.5 bar" and output "4.0", with SP1 and
      // SP4 set.
      int by_index = 4;
      string txt = "";
      byte tmp1;

      try
      {
        txt = GetStringFromBytes(ref rx_bytes, by_index);
        if (txt != "")
        {
          // An empty count field leaves the previous ChannelCount in place, and the index still
          // advances past the terminator.
          ChannelCount = Convert.ToInt32(txt);
        }
        by_index += txt.Length + 1;

        for (int i = 0; i < ChannelCount; i++)
        {
          txt = GetStringFromBytes(ref rx_bytes, by_index);
          // A NaN field only marks the result false; parsing continues and the text is still
          // stored.
          if (txt.ToUpper().Contains("NAN"))
          {
            result = false;
          }
          Values[i].InputValueString = txt;
          by_index += txt.Length + 1;

          txt = GetStringFromBytes(ref rx_bytes, by_index);
          if (txt.ToUpper().Contains("NAN"))
          {
            result = false;
          }
          Values[i].MeasuringValueString = txt;
          by_index += txt.Length + 1;

          txt = GetStringFromBytes(ref rx_bytes, by_index);
          if (txt.ToUpper().Contains("NAN"))
          {
            result = false;
          }
          Values[i].OutputValueString = txt;
          by_index += txt.Length + 1;

        }

        // bei touchIO wird kanalunabhaengig geschaltet !!!
        tmp1 = rx_bytes[by_index++];
        // The four switching bytes follow the last field's terminator directly; only the character
        // '1' counts as set. They are read even when ChannelCount is 0.
        Values[0].SP1_SwitchingState = (tmp1 == '1'); // Source SP1
        tmp1 = rx_bytes[by_index++];
        Values[0].SP2_SwitchingState = (tmp1 == '1'); // Source SP2
        tmp1 = rx_bytes[by_index++];
        Values[0].SP3_SwitchingState = (tmp1 == '1'); // Source SP3
        tmp1 = rx_bytes[by_index++];
        Values[0].SP4_SwitchingState = (tmp1 == '1'); // Source SP4

        // Slots at or beyond ChannelCount keep their previous flags and strings.
        for (int i = 1; i < ChannelCount; i++)
        {
          Values[i].SP1_SwitchingState = Values[0].SP1_SwitchingState;
          Values[i].SP2_SwitchingState = Values[0].SP2_SwitchingState;
          Values[i].SP3_SwitchingState = Values[0].SP3_SwitchingState;
          Values[i].SP4_SwitchingState = Values[0].SP4_SwitchingState;
        }

              }
      catch
      {
        // Any exception, such as a non-numeric count, a count above four or a reply shorter than
        // its fields, is caught and reported as false. Fields parsed before the failure stay
        // stored.
        result = false;

      }

      return result;
    }

    public MeasuringValue GetMeasuringValue(int index)
    {
      MeasuringValue result = null;

      // Indices 0..3 all return a slot, including ones beyond ChannelCount that hold old or empty
      // values; anything else returns null.
      if ((index >= 0) && (index < Values.Length))
      {
        result = Values[index];
      }
      return result;
    }

    /// <summary>
    /// Channel n counts as enabled when ChannelCount exceeds n-1, e.g. a count of 2 enables K1 and
    /// K2.
    /// </summary>
    public bool IsK1Enable    { get { return (ChannelCount > 0); } }
    public bool IsK2Enable    { get { return (ChannelCount > 1); } }
    public bool IsK3Enable    { get { return (ChannelCount > 2); } }

    public bool IsK1MesswertEnable { get { return (IsK1Enable); } }
    public bool IsK2MesswertEnable { get { return (IsK2Enable); } }
    public bool IsK3MesswertEnable { get { return (IsK3Enable); } }

    public bool IsK1AnzeigewertEnable {
      get {
        bool result = false;
        MeasuringValue mv = GetMeasuringValue(0);

        if (mv != null)
        {
          // True only when the input text and measuring text differ; before any reply both are "",
          // so this is false.
          result = (mv.InputValueString != mv.MeasuringValueString);
        }

        return result; 
      }
    }

    public bool IsK2AnzeigewertEnable {
      get
      {
        bool result = false;
        MeasuringValue mv = GetMeasuringValue(1);

        if (mv != null)
        {
          result = (mv.InputValueString != mv.MeasuringValueString);
        }

        return result;
      }
    }

    public bool IsK3AnzeigewertEnable {
      get
      {
        bool result = false;
        MeasuringValue mv = GetMeasuringValue(2);

        if (mv != null)
        {
          // K3 additionally requires that the measuring text is not the literal "XXXX".
          result = (mv.MeasuringValueString != "XXXX");
          result &= (mv.InputValueString != mv.MeasuringValueString);
        }

        return result; 
      }
    }
  }
}
