/*
 * Decodes a received byte buffer into the text of up to four measuring channels.
 * SetValuesFromSioBytes skips four header bytes and reads a zero-terminated channel count. For
 * each channel it then reads three zero-terminated strings: measuring, input and output. After
 * those comes one switching-state byte per channel. Each MeasuringValue holds one channel's four
 * strings, which start empty.
 */
using valviRel.Utilities;

namespace valviRel.ea1x_support_lib.Model
{
	[System.Serializable]
	class MeasuringValue
	{
		string _MeasuringValueString;
		string _InputValueString;
		string _OutputValueString;
		string _SwitchingState;

		public MeasuringValue()
		{
			MeasuringValueString = "";
			InputValueString = "";
			OutputValueString = "";
			SwitchingState = "";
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
		
		public string SwitchingState
		{
			get
			{
				return _SwitchingState;
			}

			set
			{
				_SwitchingState = value;
			}
		}
	}

	[System.Serializable]
	class MeasuringValueClass
	{
		public const int MAX_CHANNEL_COUNT = 4;

		int ChannelCount;
		MeasuringValue[] Values = new MeasuringValue[MAX_CHANNEL_COUNT];

		public MeasuringValueClass()
		{
			for (int i = 0; i < Values.Length; i++)
				Values[i] = new MeasuringValue();

		}

		/// <summary>
		/// Reads one byte per step from byte_index until a zero byte or the buffer end; a zero byte
		/// at the start gives "".
		/// </summary>
		private string GetStringFromBytes(ref byte[] b, int byte_index)
		{
			string s = "";

			while (byte_index < b.Length && b[byte_index] != 0)
			{
				s += Converter.ByteArrayToString(ref b, byte_index, 1);
				byte_index++;
			}

			return s;
		}

		public bool SetValuesFromSioBytes(ref byte[] rx_bytes)
		{
			bool b = true;
			int rx_byte_index = 4; //GID, SID, CID, PID can be skipped
			string s = "";

			try
			{
				s = GetStringFromBytes(ref rx_bytes, rx_byte_index);
				// An empty count keeps ChannelCount from the previous call, since it is a field.
				if (s != "")
				{
					ChannelCount = System.Convert.ToInt32(s);
				}
				rx_byte_index += s.Length + 1; //last is 0 byte


				// A count above MAX_CHANNEL_COUNT makes Values[count] throw, and the catch turns
				// that into false.
				for (int count = 0; count < ChannelCount; count++)
				{
					s = GetStringFromBytes(ref rx_bytes, rx_byte_index);
					Values[count].MeasuringValueString = s;
					rx_byte_index += s.Length + 1;

					s = GetStringFromBytes(ref rx_bytes, rx_byte_index);
					Values[count].InputValueString = s;
					rx_byte_index += s.Length + 1;

					s = GetStringFromBytes(ref rx_bytes, rx_byte_index);
					Values[count].OutputValueString = s;
					rx_byte_index += s.Length + 1;
				}

				for (int count = 0; count < ChannelCount; count++)
				{
					byte c = rx_bytes[rx_byte_index];
					// Only ASCII '0', '1' or 'x' is stored; any other byte keeps the old state but
					// still advances the index.
					if ((c == 0x30) || (c == 0x31) || (c == 0x78))
					{
						Values[count].SwitchingState = System.Convert.ToChar(c) + "";
					}
					rx_byte_index += 1;
				}

			}
			catch { b = false; }
			return b;
		}
	}
}
