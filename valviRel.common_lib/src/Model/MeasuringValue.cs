/*
 * Holds one channel sample: three text values (input, measuring and output) and four
 * switching-point flags. Getters turn each text into a number by parsing its first space-separated
 * token.
 */
using System;
using valviRel.Utilities;

namespace valviRel.common_lib.Model
{
  [Serializable]
  public class MeasuringValue : ICloneable
  {     
    private string _MeasuringValueString;
    private string _InputValueString;
    private string _OutputValueString;

    private bool _SP1_SwitchingState;
    private bool _SP2_SwitchingState;
    private bool _SP3_SwitchingState;
    private bool _SP4_SwitchingState;

    public MeasuringValue()
    {
      MeasuringValueString = "";
      InputValueString = "";
      OutputValueString = "";
      SP1_SwitchingState = false;
    }

    public Object Clone()
    {
      // A memberwise copy: the fields are only strings and bools, so the copy does not change when
      // the original's properties are later set.
      return this.MemberwiseClone();
    }

    public string MeasuringValueString
    {
      get
      {
        return _MeasuringValueString;
      }
      set
      {
        _MeasuringValueString = value;
      }
    }

    public string InputValueString
    {
      get
      {
        return _InputValueString;
      }
      set
      {
        _InputValueString = value;
      }
    }

    public string OutputValueString
    {
      get
      {
        return _OutputValueString;
      }
      set
      {
        _OutputValueString = value;
      }
    }

    public bool SP1_SwitchingState
    {
      get
      {
        return _SP1_SwitchingState;
      }
      set
      {
        _SP1_SwitchingState = value;
      }
    }

    public bool SP2_SwitchingState
    {
      get
      {
        return _SP2_SwitchingState;
      }
      set
      {
        _SP2_SwitchingState = value;
      }
    }

    public bool SP3_SwitchingState
    {
      get
      {
        return _SP3_SwitchingState;
      }
      set
      {
        _SP3_SwitchingState = value;
      }
    }

    public bool SP4_SwitchingState
    {
      get
      {
        return _SP4_SwitchingState;
      }
      set
      {
        _SP4_SwitchingState = value;
      }
    }

    public double MeasuringValueDouble
    {
      get
      {
        return ToDouble(MeasuringValueString);
      }
    }

    public double InputValueDouble
    {
      get
      {
        return ToDouble(InputValueString);
      }
    }

    public double OutputValueDouble
    {
      get
      {
        return ToDouble(OutputValueString);
      }
    }

    private double ToDouble(string str)
    {
      double val = 0;
      // Only the leading token is parsed, e.g. "12.5 bar" gives "12.5". An empty string yields a
      // single empty token, which goes to the converter along with the -1 argument.
      string[] my_arr = str.Split(' ');
      if ((my_arr != null) && (my_arr.Length > 0))
      {
        val = Converter.StringToDouble(my_arr[0], -1);
      }

      return val;
    }
  }
}
