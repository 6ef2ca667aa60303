/*
 * Converts a compensation text file into calibration text files, one per cabinet, for an S-Box.
 * The file holds a header with width X and height Y, then one "R G B" float line per pixel. Values
 * are scaled to 14 bits and reshaped into [x, y] arrays, then split at 1920x1080 into up to four
 * channel sections. Channel 1 is top-left, 2 below it, 3 to its right and 4 bottom-right. For each
 * needed channel, every cabinet of that channel's master cabinet gets a file under
 * destPath/CH{n}/C{id}, and the file name is appended to info.txt in that folder. The range
 * helpers take 1-based inclusive bounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ColorExpertLED
{
    class CalDataArrage
    {
        /// <summary>
        /// Split points for the channel sections; a picture larger than these in either direction
        /// is divided.
        /// </summary>
        const int FHD_W = 1920;
        const int FHD_H = 1080;

        /// <summary>
        /// Fills x fastest, so the list is read row by row: with col 3, element 4 goes to [0,1].
        /// Arrays are indexed [x, y]. If the list holds fewer than col*row values, this throws.
        /// </summary>
        private static System.UInt16[,] reshape(List<UInt16> array, int col, int row)
        {
            UInt16[,] output2D = new UInt16[col, row];
            int index = 0;
            for (int j = 0; j < row; j++)
            {
                for (int i = 0; i < col; i++)
                {
                    output2D[i, j] = array[index];
                    index++;
                }
            }
            return output2D;
        }

        //requested for reshape array to 1 column, col is x-axis max , row is y-axis max
        //from and to is index of arrary after drop column 1 (or line 1)
        private static System.UInt16[] reshape(UInt16[,] source, int fromX, int toX, int fromY, int toY)
        {
            // Bounds are 1-based and inclusive. For example, fromX 5 and toX 8 read four columns
            // from zero-based x 4 to 7. Output is x fastest within each y, the same order as the
            // input file.
            int col, row;
            col = toX - fromX + 1;
            row = toY - fromY + 1;

            UInt16[] destination_array = new UInt16[col * row];

            int index = 0;
            for (int j = fromY - 1; j < toY; j++)
            {
                for (int i = fromX - 1; i < toX; i++)
                {
                    destination_array[index] = source[i, j];
                    index++;
                }
            }
            return destination_array;
        }

        /// <summary>
        /// Copies a 1-based inclusive rectangle into a new array starting at [0,0]. For example,
        /// fromY 1081 and toY 2160 give height 1080 taken from source y 1080 to 2159.
        /// </summary>
        private static UInt16[,] get2ArrayPart(UInt16[,] source, int fromX, int toX, int fromY, int toY)
        {
            int col, row;
            col = toX - fromX + 1;
            row = toY - fromY + 1;

            UInt16[,] destination_array = new UInt16[col, row];

            //row index ช่วงนี้ อาจเป็น y-axi
            //column index ช่วงนี้ อาจเป็น x-axi
            for (int j = 0; j < row; j++)
            {
                //col index
                for (int i = 0; i < col; i++)
                {
                    destination_array[i, j] = source[i + fromX - 1, j + fromY - 1];
                }
            }
            return destination_array;
        }

        /// <summary>
        /// Expects a header line whose tokens 1 and 2 are X and Y, followed by one "R G B" line per
        /// pixel. Returns false if a needed channel has no master cabinet or a cabinet does not fit
        /// inside its channel.
        /// </summary>
        public static bool GenUploadFile(string compenPath, SBoxDevice sBox, string destPath = ".")
        {
            // Stay 0 for an empty file; the loop is then skipped and the arrays are 0 by 0.
            int X, Y;
            X = 0; Y = 0;
            List<UInt16> R_Ch = new List<UInt16>();
            List<UInt16> G_Ch = new List<UInt16>();
            List<UInt16> B_Ch = new List<UInt16>();

            //read file
            StreamReader calSrReader = new StreamReader(compenPath);
            int lineCount = 0;
            // Set to X*Y+1 to count the header. For example, X 4 and Y 2 stop after 9 lines, and
            // any later lines are ignored.
            int targetLineCount = 0;

            // Closes the reader when the loop ends, also when a line fails to parse.
            using (calSrReader)
            while (!calSrReader.EndOfStream)
            {
                // Split on single spaces, so doubled spaces yield empty tokens and the parse
                // throws.
                string[] line = calSrReader.ReadLine().Split(' ');

                lineCount += 1;
                if (lineCount == 1)
                {
                    // Header tokens 1 and 2 are width and height; token 0 is not read.
                    X = Int32.Parse(line[1]);
                    Y = Int32.Parse(line[2]);
                    targetLineCount = Y * X + 1;

                }
                else
                {
                    // Scales 0..1 to 0..16383 and truncates, e.g. 0.5 becomes 8191.
                    R_Ch.Add((UInt16)(float.Parse(line[0]) * 16383));
                    G_Ch.Add((UInt16)(float.Parse(line[1]) * 16383));
                    B_Ch.Add((UInt16)(float.Parse(line[2]) * 16383));

                }

                // Also checked after the header, so an X or Y of 0 ends reading right there.
                if (lineCount >= targetLineCount)
                {
                    break;
                }


            }
            UInt16[,] R_Ch_2D = reshape(R_Ch, X, Y);
            UInt16[,] G_Ch_2D = reshape(G_Ch, X, Y);
            UInt16[,] B_Ch_2D = reshape(B_Ch, X, Y);

            R_Ch.Clear();
            G_Ch.Clear();
            B_Ch.Clear();

            Dictionary<int, UInt16[,]> R_Ch_2D_Dic = new Dictionary<int, UInt16[,]>();
            Dictionary<int, UInt16[,]> G_Ch_2D_Dic = new Dictionary<int, UInt16[,]>();
            Dictionary<int, UInt16[,]> B_Ch_2D_Dic = new Dictionary<int, UInt16[,]>();

            int case_num;
            //Check if X is more than FHD Width and Y more than FHD height
            if (X > FHD_W && Y > FHD_H)
            {
                R_Ch_2D_Dic.Add(1, get2ArrayPart(R_Ch_2D, 1, FHD_W, 1, FHD_H));
                G_Ch_2D_Dic.Add(1, get2ArrayPart(G_Ch_2D, 1, FHD_W, 1, FHD_H));
                B_Ch_2D_Dic.Add(1, get2ArrayPart(B_Ch_2D, 1, FHD_W, 1, FHD_H));

                R_Ch_2D_Dic.Add(2, get2ArrayPart(R_Ch_2D, 1, FHD_W, FHD_H + 1, Y));
                G_Ch_2D_Dic.Add(2, get2ArrayPart(G_Ch_2D, 1, FHD_W, FHD_H + 1, Y));
                B_Ch_2D_Dic.Add(2, get2ArrayPart(B_Ch_2D, 1, FHD_W, FHD_H + 1, Y));

                R_Ch_2D_Dic.Add(3, get2ArrayPart(R_Ch_2D, FHD_W + 1, X, 1, FHD_H));
                G_Ch_2D_Dic.Add(3, get2ArrayPart(G_Ch_2D, FHD_W + 1, X, 1, FHD_H));
                B_Ch_2D_Dic.Add(3, get2ArrayPart(B_Ch_2D, FHD_W + 1, X, 1, FHD_H));

                R_Ch_2D_Dic.Add(4, get2ArrayPart(R_Ch_2D, FHD_W + 1, X, FHD_H + 1, Y));
                G_Ch_2D_Dic.Add(4, get2ArrayPart(G_Ch_2D, FHD_W + 1, X, FHD_H + 1, Y));
                B_Ch_2D_Dic.Add(4, get2ArrayPart(B_Ch_2D, FHD_W + 1, X, FHD_H + 1, Y));

                case_num = 4;
            }
            //Check if Y is more than FHD height
            else if (Y > FHD_H)
            {
                R_Ch_2D_Dic.Add(1, get2ArrayPart(R_Ch_2D, 1, X, 1, FHD_H));
                G_Ch_2D_Dic.Add(1, get2ArrayPart(G_Ch_2D, 1, X, 1, FHD_H));
                B_Ch_2D_Dic.Add(1, get2ArrayPart(B_Ch_2D, 1, X, 1, FHD_H));

                R_Ch_2D_Dic.Add(2, get2ArrayPart(R_Ch_2D, 1, X, FHD_H + 1, Y));
                G_Ch_2D_Dic.Add(2, get2ArrayPart(G_Ch_2D, 1, X, FHD_H + 1, Y));
                B_Ch_2D_Dic.Add(2, get2ArrayPart(B_Ch_2D, 1, X, FHD_H + 1, Y));

                case_num = 2;
            }
            //Check if X is more than FHD Width
            else if (X > FHD_W)
            {
                R_Ch_2D_Dic.Add(1, get2ArrayPart(R_Ch_2D, 1, FHD_W, 1, Y));
                G_Ch_2D_Dic.Add(1, get2ArrayPart(G_Ch_2D, 1, FHD_W, 1, Y));
                B_Ch_2D_Dic.Add(1, get2ArrayPart(B_Ch_2D, 1, FHD_W, 1, Y));

                R_Ch_2D_Dic.Add(3, get2ArrayPart(R_Ch_2D, FHD_W + 1, X, 1, Y));
                G_Ch_2D_Dic.Add(3, get2ArrayPart(G_Ch_2D, FHD_W + 1, X, 1, Y));
                B_Ch_2D_Dic.Add(3, get2ArrayPart(B_Ch_2D, FHD_W + 1, X, 1, Y));

                case_num = 3;
            }

            //Check if X is less than FHD Width and Y less than FHD height
            else
            {
                // At or below 1920x1080 the whole array is channel 1, stored as is with no copy.
                R_Ch_2D_Dic.Add(1, R_Ch_2D);
                G_Ch_2D_Dic.Add(1, G_Ch_2D);
                B_Ch_2D_Dic.Add(1, B_Ch_2D);

                case_num = 1;
            }

            // Every channel the split produced must have a master cabinet with the same key, or
            // false is returned.
            switch (case_num)
            {
                case 1:
                    int ch_num = 1;
                    if (sBox.MasterCabinets.ContainsKey(ch_num))
                    {
                        // Cabinet positions are checked against this channel's section, so cx and
                        // cy are offsets inside the section, not in the full picture.
                        foreach (Cabinet _cbn in sBox.MasterCabinets[ch_num].cabinetLayout.CabinetList)
                            if (!makeCabinetInfoFile(ch_num, _cbn, R_Ch_2D_Dic[ch_num], G_Ch_2D_Dic[ch_num], B_Ch_2D_Dic[ch_num], destPath))
                                return false;
                    }
                    else
                        return false;
                    break;
                case 2:
                    // Returns at the first missing channel or misfit cabinet, so files for earlier
                    // channels may already have been written.
                    foreach (int ch_2_num in new List<int>() { 1, 2 })
                    {
                        if (sBox.MasterCabinets.ContainsKey(ch_2_num))
                        { 
                            foreach (Cabinet _cbn in sBox.MasterCabinets[ch_2_num].cabinetLayout.CabinetList)
                                if (!makeCabinetInfoFile(ch_2_num, _cbn, R_Ch_2D_Dic[ch_2_num], G_Ch_2D_Dic[ch_2_num], B_Ch_2D_Dic[ch_2_num], destPath))
                                    return false;
                        }
                        else
                            return false;
                    }
                    break;
                case 3:
                    foreach (int ch_3_num in new List<int>() { 1, 3 })
                    {
                        if (sBox.MasterCabinets.ContainsKey(ch_3_num))
                        { 
                            foreach (Cabinet _cbn in sBox.MasterCabinets[ch_3_num].cabinetLayout.CabinetList)
                                if (!makeCabinetInfoFile(ch_3_num, _cbn, R_Ch_2D_Dic[ch_3_num], G_Ch_2D_Dic[ch_3_num], B_Ch_2D_Dic[ch_3_num], destPath))
                                    return false;
                        }
                        else
                            return false;
                    }
                    break;
                case 4:
                    foreach (int ch_4_num in new List<int>() { 1, 2, 3, 4 })
                    {
                        if (sBox.MasterCabinets.ContainsKey(ch_4_num))
                        {
                            foreach (Cabinet _cbn in sBox.MasterCabinets[ch_4_num].cabinetLayout.CabinetList)
                                if (!makeCabinetInfoFile(ch_4_num, _cbn, R_Ch_2D_Dic[ch_4_num], G_Ch_2D_Dic[ch_4_num], B_Ch_2D_Dic[ch_4_num], destPath))
                                    return false;
                        }
                        else
                            return false;
                    }
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Writes nothing and returns false when the cabinet reaches past the section. For example,
        /// in a section 1920 wide, cx 1440 with cWidth 480 still fits exactly.
        /// </summary>
        static bool makeCabinetInfoFile(int Ch_num,Cabinet cabinet, UInt16[,] R_Ch, UInt16[,] G_Ch, UInt16[,] B_Ch, string destPath)
        {
            int calSrX, calSrY;
            calSrX = R_Ch.GetLength(0);
            calSrY = R_Ch.GetLength(1);

            //Check if the cabinet lies inside calSrX,calSrY
            if (calSrX >= cabinet.cx + cabinet.cWidth && calSrY >= cabinet.cy + cabinet.cHeight)
            {
                //Generate module bit mask
                int moduleMask = 0;
                // Sets the lowest ModuleCount bits; for example, 4 modules give 15, written as
                // "0000000F" in the file name.
                for (int i = 0; i < cabinet.ModuleCount; i++)
                {
                    moduleMask += (int)Math.Pow(2, i);
                }

                // Folders are created when missing, so a new channel or cabinet ID gets its own
                // folder.
                string TargetFileDestination = Path.Combine(destPath, string.Format("CH{0}", Ch_num), string.Format("C{0}", cabinet.id));

                //generate folder is not exist
                if (!Directory.Exists(TargetFileDestination))
                {
                    Directory.CreateDirectory(TargetFileDestination);
                }


     
                string inFileName = string.Format("CAL_CH{0}_C{1}_M{2:X8}",Ch_num, cabinet.id, moduleMask);
                // Opened without append, so an existing file with the same name is overwritten.
                StreamWriter cabiInfoFileWriter = new StreamWriter(Path.Combine(TargetFileDestination, inFileName + ".txt"));

                // Modules go row by row, left to right, each as one block of its pixels in
                // x-fastest order.
                for(int row=0;row<cabinet.ModuleRow;row++)
                {
                    for(int col=0;col<cabinet.ModuleCol;col++)
                    {
                        //find the border of each module

                        //from
                        int _module_y_from = cabinet.cy + (row * cabinet.mHeight) + 1;
                        //to
                        int _module_y_to = cabinet.cy + ((row + 1) * cabinet.mHeight);


                        //from
                        int _module_x_from = cabinet.cx + (col * cabinet.mWidth) + 1;
                        //to
                        int _module_x_to = cabinet.cx + ((col + 1) * cabinet.mWidth);


                        // Keys 1, 2 and 3 hold the R, G and B pixels of this module.
                        Dictionary<int, UInt16[]> onemoduleColor = new Dictionary<int, UInt16[]>();
                        onemoduleColor.Add(1,    reshape(R_Ch, _module_x_from, _module_x_to, _module_y_from, _module_y_to));
                        onemoduleColor.Add(2,    reshape(G_Ch, _module_x_from, _module_x_to, _module_y_from, _module_y_to));
                        onemoduleColor.Add(3,    reshape(B_Ch, _module_x_from, _module_x_to, _module_y_from, _module_y_to));


                        // Uses the product of 1-based row and column. With 2x2 modules and
                        // ModuleCount 4, the products are 1, 2, 2 and 4, so only the last module
                        // takes the other branch.
                        if ((row + 1) * (col + 1) < cabinet.ModuleCount) //Skip  -1 จำนวนบรรทัด
                        {
                            for (int i = 0; i < onemoduleColor[1].Length; i++)
                            {
                                string prefixR, prefixG, prefixB;
                                // A string of zeros as long as the value's own digits prints the
                                // digits with no extra padding. Alignment then pads R to width 5
                                // and G and B to width 6. For example, R 16383, G 0 and B 8191
                                // print "16383,     0,     0,     0,     0,     0,     0,     0,
                                // 8191".
                                prefixR = new string('0', onemoduleColor[1][i].ToString().Length);
                                prefixG = new string('0', onemoduleColor[2][i].ToString().Length);
                                prefixB = new string('0', onemoduleColor[3][i].ToString().Length);
                                cabiInfoFileWriter.WriteLine(string.Format("{0,5:" + prefixR + "},     0,     0,     0,{1,6:" + prefixG + "},     0,     0,     0,{2,6:" + prefixB + "}", onemoduleColor[1][i], onemoduleColor[2][i], onemoduleColor[3][i]));
                            }
                        }
                        else
                        {
                            // Every pixel but the last ends with a newline; the last is written
                            // with Write, so the file has no trailing newline.
                            int lastIndex = (onemoduleColor[1].Length) - 1;
                            for (int i = 0; i < lastIndex; i++)
                            {
                                string prefixR, prefixG, prefixB;
                                prefixR = new string('0', onemoduleColor[1][i].ToString().Length);
                                prefixG = new string('0', onemoduleColor[2][i].ToString().Length);
                                prefixB = new string('0', onemoduleColor[3][i].ToString().Length);
                                cabiInfoFileWriter.WriteLine(string.Format("{0,5:" + prefixR + "},     0,     0,     0,{1,6:" + prefixG + "},     0,     0,     0,{2,6:" + prefixB + "}", onemoduleColor[1][i], onemoduleColor[2][i], onemoduleColor[3][i]));
                            }
                            {
                                string prefixR, prefixG, prefixB;
                                prefixR = new string('0', onemoduleColor[1][lastIndex].ToString().Length);
                                prefixG = new string('0', onemoduleColor[2][lastIndex].ToString().Length);
                                prefixB = new string('0', onemoduleColor[3][lastIndex].ToString().Length);
                                cabiInfoFileWriter.Write(string.Format("{0,5:" + prefixR + "},     0,     0,     0,{1,6:" + prefixG + "},     0,     0,     0,{2,6:" + prefixB + "}", onemoduleColor[1][lastIndex], onemoduleColor[2][lastIndex], onemoduleColor[3][lastIndex]));
                            }
                        }
                    }
                }
                // The data file is closed before info.txt is opened.
                cabiInfoFileWriter.Flush();
                cabiInfoFileWriter.Close();
                //write filename to info.txt for referencing
                cabiInfoFileWriter = new StreamWriter(Path.Combine(TargetFileDestination, "info.txt"), true);
                cabiInfoFileWriter.WriteLine(inFileName);
                cabiInfoFileWriter.Flush();
                cabiInfoFileWriter.Close();
            }
            else
            {
                return false;
            }
            return true;
        }
    }
}
