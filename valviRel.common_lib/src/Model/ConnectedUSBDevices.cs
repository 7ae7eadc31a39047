/*
 * Finds attached devices and keeps a list of USBItem entries, each pairing USB properties with
 * device info read over the serial port. CheckUSBForDevices rebuilds that list: it asks the
 * detector for matching devices, opens each one's COM port and keeps only those whose device-info
 * read succeeds. The index-based getters all read the list from the last search.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using valviRel.Communication.USB;
using valviRel.DeviceInfo;
using valviRel.Utilities;

namespace valviRel.common_lib.Model
{
  public class ConnectedUSBDevices
  {
    private List<USBItem> USBDevices = new List<USBItem>();
    public USBDetector MyUSBDetector = new USBDetector();

    public ConnectedUSBDevices()
    {
      MyUSBDetector = new USBDetector();
      // The detector is registered as soon as the object is built, before any search is made.
      MyUSBDetector.Register();
    }

    /// <summary>
    /// Appends without clearing; the next CheckUSBForDevices discards entries added this way.
    /// </summary>
    public void Add(USBDetector.USB_DeviceProperties p, DeviceInfoClass d)
    {
      USBDevices.Add(new USBItem(p, d));
    }

    public List<USBItem> CheckUSBForDevices()
    {
      List<USBDetector.USB_DeviceProperties> usb_list = new List<USBDetector.USB_DeviceProperties>();

      // The list is replaced before searching, so a failed search leaves zero devices rather than
      // the previous result.
      USBDevices = new List<USBItem>();

      // The two fixed numbers select which devices the detector reports; the final true is passed
      // through unchanged.
      bool usb_ok = MyUSBDetector.FindUSBDevice(
                    1155u,
                    22336u,
                    ref usb_list, true);

      if (usb_ok)
      {
        foreach (USBDetector.USB_DeviceProperties p in usb_list)
        {
          Touch_SioIO_Class sioIO = new Touch_SioIO_Class(p.COMPort, false);

          DeviceInfoClass d = new DeviceInfoClass();
          if (sioIO.ReadDeviceInfo(out d, sioIO.SioProgressbar))
          {

            USBDevices.Add(new USBItem(p, d));
          }
        }
      }
      return USBDevices;
    }

    public int GetDeviceCount()
    {
      return USBDevices.Count;
    }

    public DeviceInfoClass GetDeviceInfos(int index)
    {
      // An index outside 0..count-1 returns null rather than throwing.
      if ((index >= 0) && (index < GetDeviceCount()))
        return USBDevices[index].GetDeviceInfo();
      else
        return null;
    }

    public string GetComPort(int index)
    {
      // The port comes from the device info, which USBItem sets from the USB properties; an
      // invalid index returns "".
      if ((index >= 0) && (index < GetDeviceCount()))
        return USBDevices[index].GetDeviceInfo().ComPort;
      else
        return "";
    }
  }
}
