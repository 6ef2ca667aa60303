/*
 * Imports cabinet layout CSV files chosen in a file dialog, and offers two helpers that copy
 * between 2D arrays and flat arrays. Each file's path must contain an S-Box part with a dotted IP
 * and a "Cabinet Group N" part with another IP. Those values register the S-Box and master cabinet
 * on the MainForm if they are missing. The file is then read line by line through the Process
 * states and used to fill that master cabinet's CabinetLayout grid. Processing stops at the first
 * bad file and returns false. Every return path restores the saved cursor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ColorExpertLED
{
    class CabinetLayoutFileManager
    {
        /// <summary>
        /// Parser states in the order their sections must appear in the CSV; the state only moves
        /// forward.
        /// </summary>
        enum Process
        {
            CABINET_NUM=0,
            CABINET_LAYOUT=1,
            STR_COM_LIST=2,
            STR_COMP_ID=3,
            CABINET_INFO=4
        }
        /// <summary>
        /// Four dot-separated groups of one to three digits; groups above 255 still match.
        /// </summary>
        public const string REG_FOR_IP = @"(\d{1,3}\.){3}\d{1,3}";
        /// <summary>
        /// The S-Box part ends at the next underscore, so its IP must contain no underscore.
        /// </summary>
        public const string REG_FOR_SBOX = @"LED_S-Box_[^_]+";
        /// <summary>
        /// Only a single digit is allowed after "Cabinet Group ", so groups 10 and up do not match.
        /// </summary>
        public const string REG_FOR_CGROUP = @"Cabinet Group \d_[^_]+";
        public const string REG_FOR_CGROUP_ID = @"Cabinet Group \d";
        /// <summary>
        /// Removing this prefix leaves only the digit, e.g. "Cabinet Group 3" becomes "3".
        /// </summary>
        public const string REPLACE_FOR_GROUP_ID = "Cabinet Group ";

        /// <summary>
        /// The regex only checks that at least one digit appears somewhere. Text with no digit,
        /// including an empty cell, throws InvalidProgramException. Text such as "12a" passes the
        /// check and then makes Int32.Parse throw a FormatException. Callers catch both kinds.
        /// </summary>
        public static int getIntFromTextForCSVParse(string text)
        {
            Regex regForNumOnly = new Regex(@"\d");
            if (regForNumOnly.IsMatch(text))
            {
                return Int32.Parse(text);
            }
            else
            {
                throw new InvalidProgramException();
            }
        }

        /// <summary>
        /// Row-major copy: for row 2 and col 3, _2dim[1,0] lands in _1dim[3]. _1dim must already
        /// hold at least row*col elements.
        /// </summary>
        public static void Transfort2DimTo1Dim(int row, int col, double[,] _2dim, double[] _1dim)
        {
            int index = 0;
            
            for (int r = 0; r < row; r++)
            { 
                for (int c = 0; c < col; c++)
                { 
                    _1dim[index] = _2dim[r, c];
                    index++;
                }
            }
        }

        /// <summary>
        /// Inverse of Transfort2DimTo1Dim with the same row-major order; _2dim must already be at
        /// least row by col.
        /// </summary>
        public static void Transfort1DimTo2Dim(int row, int col, double[] _1dim, double[,] _2dim)
        {
            int index = 0;
            for (int r = 0; r < row; r++)
            {
                for (int c = 0; c < col; c++)
                {
                    _2dim[r, c] = _1dim[index];
                    index++;
                }
            }

        }

        /// <summary>
        /// Returns true only when the dialog is confirmed and every selected file imports. On a
        /// failure, S-Boxes, cabinets and layouts from earlier files stay applied.
        /// </summary>
        public static bool importLayoutFile(MainForm mainForm)
        {
            // Saved so each exit can restore the cursor it replaced.
            Cursor currentCursor = mainForm.Cursor;
            mainForm.Cursor = Cursors.WaitCursor;

            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = true;

            if (DialogResult.OK == fileDialog.ShowDialog())
            {
                string[] selectedFiles = fileDialog.FileNames;
                string currentSboxName, cgroupText;
                // Declared outside the loop so that after the last file it still holds that file's
                // S-Box IP for currentSboxIP.
                string sboxIPStr = "";
                foreach (string f in selectedFiles)
                {
                    // Assigned only in the first try; the second try runs only if that try
                    // succeeded, because its catch returns.
                    int cgroupID;
                    try { 
                        Regex regForSBox = new Regex(REG_FOR_SBOX);
                        string cgroupIPStr;

                        // Matched against the whole path, so the first occurrence wins, even one
                        // in a folder name.
                        Match m = regForSBox.Match(f);
                        // A missing part or address fails its match, and the catch below shows the
                        // bad-name message.
                        if (m.Success)
                        {
                            currentSboxName = m.Value;
                            Regex regForIP = new Regex(REG_FOR_IP);
                            m = regForIP.Match(currentSboxName);
                            if(m.Success)
                                sboxIPStr = m.Value;
                            else
                                throw new System.InvalidProgramException();
                        }
                        else
                        {
                            throw new System.InvalidProgramException();
                        }

                        Regex regForCGroup = new Regex(REG_FOR_CGROUP);
                        m = regForCGroup.Match(f);
                        if (m.Success)
                        {
                            cgroupText = m.Value;

                            Regex regForIP = new Regex(REG_FOR_IP);
                            m = regForIP.Match(cgroupText);
                            if(m.Success)
                                cgroupIPStr = m.Value;
                            else
                                throw new System.InvalidProgramException();

                            Regex regForCGroupID = new Regex(REG_FOR_CGROUP_ID);
                            m = regForCGroupID.Match(cgroupText);
                            if (m.Success)
                                cgroupID = Int32.Parse(m.Value.Replace(REPLACE_FOR_GROUP_ID,""));
                            else
                                throw new System.InvalidProgramException();

                        }
                        else
                        {
                            throw new System.InvalidProgramException();
                        }



                        if (!mainForm.SBoxs.ContainsKey(sboxIPStr))
                        {
                            mainForm.addSBox(sboxIPStr);
                        }

                        SBoxDevice curSbox = mainForm.SBoxs[sboxIPStr];
                        // An existing master cabinet is kept as is, so a second file with the same
                        // group number but another IP does not change it.
                        if (!curSbox.MasterCabinets.ContainsKey(cgroupID))
                        {
                            curSbox.addMasterCabinet(cgroupID, cgroupIPStr);
                        }            
                    }
                    catch
                    {
                        MessageBox.ShowMessageBox("File name is not matching with pattern");
                        mainForm.Cursor = currentCursor;
                        return false;
                    }

                    // Declared outside the try so the catch can close a reader left open by an
                    // exception.
                    StreamReader sr = null;
                    try { 
                        // The layout object is filled in place.
                        CabinetLayout layout = mainForm.SBoxs[sboxIPStr].MasterCabinets[cgroupID].cabinetLayout;




                        sr = new StreamReader(f);

                        Process fileProcess = Process.CABINET_NUM;

                        int cabinetNum = 0;
                        int cabinetLayoutIdCount = 0;
                        int readCabinetNum = 0;
                        List<List<int>> cabinetLayourDefine = new List<List<int>>();
                        List<Cabinet> cabinetList = new List<Cabinet>();

                        while (!sr.EndOfStream)
                        {

                            // Plain comma split with no quote handling; in every state the first
                            // five columns (0 to 4) are ignored.
                            string[] line = sr.ReadLine().Split(',');
                            switch (fileProcess)
                            {
                                case Process.CABINET_NUM:
                                    if (line.Length < 7) throw new InvalidProgramException();
                                    // The first line must carry the literal "CabinetNumber" in
                                    // column 5 and the count in column 6.
                                    if (line[5] == "CabinetNumber")
                                    {
                                        cabinetNum = getIntFromTextForCSVParse(line[6]);
                                    }
                                    else
                                    {
                                        throw new InvalidProgramException();
                                    }
                                    fileProcess = Process.CABINET_LAYOUT;
                                    break;
                                // Layout rows are read until the running total of IDs reaches
                                // cabinetNum. For example, cabinetNum 6 with three IDs per row
                                // takes two rows. Every cell from column 5 on must be numeric, so
                                // a trailing empty cell fails the file.
                                case Process.CABINET_LAYOUT:
                                    if (line.Length < 6) throw new InvalidProgramException();
                                    List<int> _layout = new List<int>();

                                    for(int fi = 5; fi < line.Length;fi++)
                                    {
                                        _layout.Add(getIntFromTextForCSVParse(line[fi]));
                                        cabinetLayoutIdCount++;
                                    }
                                    cabinetLayourDefine.Add(_layout);

                                    // The check runs after the row is added, so at least one
                                    // layout row is always consumed, even when cabinetNum is 0.
                                    if (cabinetLayoutIdCount>=cabinetNum)
                                    {
                                        fileProcess = Process.STR_COM_LIST;
                                    }
                                    break;
                                // Any lines before the marker are skipped silently.
                                case Process.STR_COM_LIST:
                                    if (line.Length >= 6 && line[5] == "CabinetDescriptionList")
                                    {
                                        fileProcess = Process.STR_COMP_ID;
                                    }
                                    break;
                                case Process.STR_COMP_ID:
                                    // The line right after the marker must be this exact header,
                                    // or the file is rejected.
                                    if (line.Length >= 12 && line[5] == "ID" && line[6] == "CX" && line[7] == "CY" && line[8] == "CWIDTH" && line[9] == "CHEIGHT" && line[10] == "MWIDTH" && line[11] == "MHEIGHT")
                                    {
                                        fileProcess = Process.CABINET_INFO;
                                    }
                                    else
                                    {
                                        throw new InvalidProgramException();
                                    }
                                    break;
                                case Process.CABINET_INFO:
                                    // Only the first cabinetNum info rows are read; any later
                                    // lines are ignored.
                                    if (readCabinetNum < cabinetNum)
                                    {
                                        if (line.Length >= 12)
                                        {
                                            Cabinet cab = new Cabinet(getIntFromTextForCSVParse(line[5]));
                                            cab.cx = getIntFromTextForCSVParse(line[6]);
                                            cab.cy = getIntFromTextForCSVParse(line[7]);
                                            cab.cWidth = getIntFromTextForCSVParse(line[8]);
                                            cab.cHeight = getIntFromTextForCSVParse(line[9]);
                                            cab.mWidth = getIntFromTextForCSVParse(line[10]);
                                            cab.mHeight = getIntFromTextForCSVParse(line[11]);
                                            readCabinetNum++;
                                            cabinetList.Add(cab);
                                        }
                                        else
                                        {
                                            throw new InvalidProgramException();
                                        }
                                    }
                                    break;
                            }
                        }
                        // An exception thrown above skips this; the catch below closes the reader.
                        sr.Close();



                        if(cabinetList.Count>0) { 
                            int _cabinet_W = cabinetList[0].cWidth;
                            int _cabinet_H = cabinetList[0].cHeight;
                            // Grid size comes from the first cabinet's size alone, by integer
                            // division of 1920x1080. For example, cWidth 480 and cHeight 270 give
                            // Col 4 and Row 4. A width or height of 0 throws, and the catch below
                            // reports the file as invalid.
                            layout.Col = 1920 / _cabinet_W;
                            layout.Row = 1080 / _cabinet_H;

                            layout.genCabinetSpace();

                            // Walks IDs in layout order and places the first info row with the
                            // same ID. IDs that have no info row are skipped without error.
                            for (int li = 0; li < cabinetLayourDefine.Count; li++)
                            {
                                List<int> _curLined = cabinetLayourDefine[li];
                                for (int x = 0; x < _curLined.Count; x++)
                                {
                                    foreach (Cabinet _cb in cabinetList)
                                    {
                                        if (_cb.id == _curLined[x])
                                        {
                                            // The cell comes from the pixel offset over the
                                            // cabinet size, e.g. cx 960 and cWidth 480 give column
                                            // 2.
                                            int _crow = (int)Math.Truncate((double)_cb.cy / (double)_cb.cHeight);
                                            int _ccol = (int)Math.Truncate((double)_cb.cx / (double)_cb.cWidth);
                                            try
                                            {
                                                layout.setCabinet(_crow, _ccol, _cb);
                                            }
                                            catch (Exception e) { throw new InvalidProgramException("[Cabinet position may be duplicate] " + e.Message); }
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            throw new InvalidProgramException("[No cabinet defail info]");
                        }
                    }catch(Exception e)
                    {
                        // The reader may still be open if parsing threw before Close.
                        if (sr != null) sr.Close();
                        MessageBox.ShowMessageBox("File is not valid "+e.Message);
                        mainForm.Cursor = currentCursor;
                        return false;
                    }
                }

                // With several files, this is the S-Box of the last one.
                mainForm.currentSboxIP = sboxIPStr;
                mainForm.Cursor = currentCursor;
                return true;
            }
            mainForm.Cursor = currentCursor;
            return false;
        }
    }
}
