using System.Collections.Generic;
using TalviVel.Cdp.Service;
using Microsoft.Win32;

namespace TalviVel.Cdp.Client
{
    /// <summary>
    /// SetInfo holds information about a DataSet that is a subelement of ApplicationInfo
    /// </summary>
    class OPC_SetInfo
    {
        #region Data Members

        private int _autoImaging;
        private int _imageEnabledDrives;
        private int _imageFrequency;
        private int _imageMaxArchivedCount;
        private int _imageMaxArchivedTime;
        private string _imagePath = "";
        private string _setName = string.Empty;

        #endregion

        /// <summary>
        /// Don't allow default constructor creation.
        /// </summary>
        private OPC_SetInfo() { }

        /// <summary>
        /// Create an DataSet Info instance of a DataSet element scanned from the OPC file.
        /// </summary>
        /// <param name="newSetName">Set (product) name read from OPC.</param>
        /// <param name="setData">Attributes read from OPC file.</param>
        public OPC_SetInfo(string newSetName, Dictionary<string, string> setData)
        {
            _setName = newSetName;
            // Both ImageRoot and NumDevices must be present; a missing key throws
            // KeyNotFoundException from this constructor.
            _imagePath = setData["ImageRoot"];

            int numDevices = int.Parse(setData["NumDevices"]);
            for (int deviceIndex = 0; deviceIndex < numDevices; deviceIndex++)
            {
                // Devices are numbered from 1 in the file: ProtectedDevice1 ... ProtectedDeviceN.
                string tagString = string.Format("ProtectedDevice{0}", deviceIndex + 1);
                string deviceName = setData[tagString];
                // A name that is not a letter and a colon is logged, and OPC_LogData.Exception
                // throws.
                if ((deviceName.Length != 2) || (deviceName[1] != ':'))
                {
                    OPC_LogData.Exception(string.Format("SetInfo unexpected device name {0}", deviceName));
                }
                char deviceLetterChar = deviceName[0];
                char baseDeviceLetterChar = 'A';
                if ((deviceLetterChar >= 'A') && (deviceLetterChar <= 'Z'))
                {
                    baseDeviceLetterChar = 'A';
                }
                else if ((deviceLetterChar >= 'a') && (deviceLetterChar <= 'z'))
                {
                    baseDeviceLetterChar = 'a';
                }
                else
                {
                    // With an unexpected character the base stays 'A', so the bit computed below
                    // can be anywhere; C# masks the shift count to 0-31.
                    OPC_LogData.Exception(string.Format("SetInfo unexpected device name {0}", deviceName));
                }
                // Upper and lower case give the same bit, e.g. "C:" or "c:" both give 2.
                int deviceIndexBasedOnA = deviceName[0] - baseDeviceLetterChar;
                // One bit per drive letter, bit 0 for A. Drives C: and E: give 0b10100 = 20. A
                // repeated drive sets the same bit again.
                _imageEnabledDrives |= (1 << deviceIndexBasedOnA);
            }

        }

        /// <summary>
        /// The image root read from the OPC file.
        /// </summary>
        public string ImagePath
        {
            get { return _imagePath; }
        }


        /// <summary>
        /// The product name of the dataset.
        /// </summary>
        public string SetName
        {
            get { return _setName; }
        }


        /// <summary>
        /// Create a new 'key' in the Registry hierarchy under our parent AppName and
        /// give it all the attributes we scanned from the OPC file.
        /// </summary>
        public bool WriteToRegistry(RegistryKey appKey)
        {
            bool returnStatus = true;

            try
            {
                // The set name is the subkey name under the application key, so two sets with the
                // same name share one key, and the later set overwrites it.
                RegistryKey setKey = appKey.CreateSubKey(_setName);
                // The auto-imaging, frequency and archive fields are never set in this class, so
                // each is written as 0.
                setKey.SetValue("AutoImaging", _autoImaging, RegistryValueKind.DWord);
                setKey.SetValue("ImageEnabledDrives", _imageEnabledDrives, RegistryValueKind.DWord);
                setKey.SetValue("ImageFrequency", _imageFrequency, RegistryValueKind.DWord);
                setKey.SetValue("ImageMaxArchivedCount", _imageMaxArchivedCount, RegistryValueKind.DWord);
                setKey.SetValue("ImageMaxArchivedTime", _imageMaxArchivedTime, RegistryValueKind.DWord);
                setKey.SetValue("ImagePath", _imagePath, RegistryValueKind.String);
                setKey.Close();
            }
            catch (System.Exception ex)
            {
                LoggerHelper.WriteException("OPC_SetInfo.WriteToRegistry", ex);
                returnStatus = false;
            }

            return returnStatus;
        }

    }
}
