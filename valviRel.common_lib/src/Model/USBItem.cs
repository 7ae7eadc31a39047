/*
 * Pairs a device's USB properties with its device info and keeps the info's ComPort equal to the
 * USB COM port. ReadDeviceInfo queries the device again over that port and replaces the stored
 * info.
 */
using System;
using valviRel.Communication.USB;
using valviRel.DeviceInfo;


namespace valviRel.common_lib.Model
{
  [Serializable()]
  public class USBItem
  {
    private USBDetector.USB_DeviceProperties USBProperties = null;
    private DeviceInfoClass DeviceInfo = null;

    public USBItem(USBDetector.USB_DeviceProperties p, DeviceInfoClass d)
    {
      d.ComPort = p.COMPort;
      USBProperties = p;
      DeviceInfo = d;
      DeviceInfo.ComPort = USBProperties.COMPort;
    }

    public DeviceInfoClass GetDeviceInfo()
    {
      return DeviceInfo;
    }

    public bool ReadDeviceInfo(out DeviceInfoClass d)
    {
      Touch_SioIO_Class touch_Sio = new Touch_SioIO_Class(USBProperties.COMPort, false);

      d = new DeviceInfoClass();
      // The new DeviceInfoClass from the line above is replaced by the out value of this read.
      bool check_OK = touch_Sio.ReadDeviceInfo(out d, touch_Sio.SioProgressbar);
      d.ComPort = USBProperties.COMPort;

      // The stored info is replaced even when the read fails; only the returned flag reports
      // success.
      DeviceInfo = d;

      return check_OK;
    }
  }
}
