using System.IO;

namespace TalviVel.Cdp.Client
{
    /// <summary>
    /// A drive as a combo entry: the text shown and the drive behind it (null for the empty
    /// placeholder entry).
    /// </summary>
    public class DriveListItem
    {
        private string _text;
        private DriveInfo _driveInfo;

        public DriveListItem(string text, DriveInfo drive)
        {
            _text = text;
            _driveInfo = drive;
        }

        public DriveInfo DriveInfo
        {
            get { return _driveInfo; }
        }

        public string DriveLabel
        {
            get { return _text; }
        }

        public override string ToString()
        {
            return _text;
        }
    }
}
