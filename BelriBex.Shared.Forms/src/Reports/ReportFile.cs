/*
 * Holds one received report's metadata and text. It can write the text to a temporary file and
 * delete that file later. ToFile stores the target path in TempFileNamePath and TempFileDir,
 * creates the directory if needed and writes FileContents. On any failure it resets
 * TempFileNamePath to empty, so a later RemoveFile skips deletion. RemoveFile removes only the
 * file, never the directory, and swallows any error.
 */
using System;
using System.IO;

namespace BelriBex.Shared.Forms.Reports
{
    public class ReportFile
    {
        #region Private Variables
        private string _type;
        private string _name;
        private string _location;
        private DateTime _dateReceived;
        private DateTime _dateProcessed;
        private bool _isProcessed;
        private string _fileContents;
        private string _viewedBy;
        private string _clearingHouse;
        private string _status;
        private int _reportID;
        private string _temp_file_name_path;
        private string _temp_file_dir;
        #endregion

        #region Construction / Initialization
        /// <summary>
        /// Only type and name start as empty strings; the other strings start null and the dates
        /// start at DateTime.MinValue.
        /// </summary>
        public ReportFile()
        {
            _type = string.Empty;
            _name = string.Empty;
            _isProcessed = false;
        }
        #endregion

        #region Operations
        public void ToFile(string sPath)
        {
            // Cleared first so a path from an earlier call never survives this one.
            TempFileNamePath = string.Empty;
            
            //Put this file name in the temp file name variable
            TempFileNamePath = string.Format("{0}\\{1}", sPath, this.Name);
            // Recorded even when writing fails; only the file path is rolled back on error.
            TempFileDir = sPath;
            
            try
            {
                //First check to see if directory exist if not ceate it
                if (!Directory.Exists(sPath))
                {
                    // CreateDirectory also creates any missing parent directories.
                    Directory.CreateDirectory(sPath);
                }

                // File.CreateText overwrites a file already at this path. Name is used as given,
                // so it must be a plain file name.
                StreamWriter swOut = File.CreateText(TempFileNamePath);
                swOut.Write(this.FileContents);
                swOut.Close();
            }
            catch (Exception)
            {
                // An empty path marks that no file was written, which stops RemoveFile from
                // acting.
                TempFileNamePath = string.Empty;
            }
        }

        public void RemoveFile()
        {
            //Need to check for empty string here
            if ( TempFileNamePath != string.Empty)
            {
                try
                {
                    FileInfo fileTemp = new FileInfo(TempFileNamePath);
                    // FileInfo.Delete does nothing if the file is already gone.
                    fileTemp.Delete();
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        #region Get/Set Methods
        public string ReportType
        {
            get { return _type; }
            set { _type = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string FileLocation
        {
            get { return _location; }
            set { _location = value; }
        }
        public DateTime DateReceived
        {
            get { return _dateReceived; }
            set { _dateReceived = value; }
        }
        public DateTime DateProcessed
        {
            get { return _dateProcessed; }
            set { _dateProcessed = value; }
        }
        public bool Processed
        {
            get { return _isProcessed; }
            set { _isProcessed = value; }
        }
        public string FileContents
        {
            get { return _fileContents; }
            set { _fileContents = value; }
        }
        public string ViewedBy
        {
            get { return _viewedBy; }
            set { _viewedBy = value; }
        }
        public string Clearinghouse
        {
            get { return _clearingHouse; }
            set { _clearingHouse = value; }
        }
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }
        public int ReportID
        {
            get { return _reportID; }
            set { _reportID = value; }
        }
        /// <summary>
        /// Full path of the last file written by ToFile, for example C:\Temp\r1.txt from sPath
        /// C:\Temp and Name r1.txt. It is empty after a failed write.
        /// </summary>
        public string TempFileNamePath
        {
            get { return _temp_file_name_path; }
            set { _temp_file_name_path = value; }
        }
        public string TempFileDir
        {
            get { return _temp_file_dir; }
            set { _temp_file_dir = value; }
        }
        #endregion
    }
}
