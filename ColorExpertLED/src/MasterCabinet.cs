/*
 * Sends colour-correction coefficients to LED modules over one TCP connection to a master cabinet
 * at IP, port 1515. connect must succeed first. Each public send method checks the socket, builds
 * three 3-value coefficient rows (R_CC, G_CC, B_CC) and passes them to SendCCData. SendCCData uses
 * cabinetLayout to fan out to every cabinet when the id is 0 and to every module when the number
 * is 0, skipping the reference module. send3x1CCData frames and sends one row per colour, and a
 * background thread reads and discards replies until the connection ends.
 */
using ColorExpertLED;
using ColorExpertLED.Quavilor;
using System;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using System.Net;

namespace ColorExpertLED
{
    public class MasterCabinet : IDisposable
    {
        public CabinetLayout cabinetLayout = new CabinetLayout();
        /// <summary>
        /// With ReferenceCabinetID and ReferenceModuleNo both 0, no module is skipped because
        /// module numbers start at 1; InitReferenceModule restores that state.
        /// </summary>
        public int ReferenceCabinetID = 0;
        public int ReferenceModuleNo = 0;

        public int GroupID { get; set; }
        public string IP { get; set; }

        Socket socket = null;
        Thread socketThread = null;

        public MasterCabinet(int groupID, string ip)
        {
            this.GroupID = groupID;
            this.IP = ip;
        }

        public void InitReferenceModule()
        {
            ReferenceCabinetID = 0;
            ReferenceModuleNo = 0;
        }

        public bool connect()
        {
            try
            {
                // IPAddress.Parse throws on a malformed IP string, which reaches the catch below
                // and returns false.
                IPEndPoint ep = new IPEndPoint(IPAddress.Parse(IP), 1515);

                // A second connect releases the previous socket; its reader then ends.
                disconnect();
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(ep);

                // socket.Connect throws when it cannot connect, so this branch is normally taken;
                // the thread gets the new socket as its start argument.
                if (socket.Connected)
                {
                    socketThread = new Thread(cabinetSocketWorkerThread);
                    socketThread.Start(socket);
                }

                return true;
            }
            catch(Exception ex)
            {
                disconnect();
                MessageBox.ShowMessageBox("Master Cabinet Connect failed : " + ex.Message);
                return false;
            }
        }

        void cabinetSocketWorkerThread(object state)
        {
            Byte[] buffer = new Byte[1024];
            // disconnect clears the field, so the thread is handed its own reference.
            Socket socket = (Socket)state;

            // Received bytes are discarded; the loop ends when the peer closes (Receive returns 0)
            // or when Receive throws.
            while (true)
            {
                int recvLen;
                try
                {
                    recvLen = socket.Receive(buffer);
                    if (recvLen == 0)
                    {
                        break;
                    }
                }
                catch (Exception)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 특정 모듈 CC값 적용
        /// </summary>
        public void SendModuleCC(int cabinetID, int moduleNo, int colorValue, COLOR color)
        {
            // Builds a diagonal coefficient set: RED sets only R_CC[0], GREEN only G_CC[1], BLUE
            // only B_CC[2], and any other colour sets all three, the same as ResetModuleCC.
            // colorValue is not clamped, and send3x1CCData keeps only its low 14 bits.
            if (socket == null || socket.Connected == false)
            {
                MessageBox.ShowMessageBox("Master Cabinet is not connected.");
                return;
            }

            int[] R_CC = new int[3];
            int[] G_CC = new int[3];
            int[] B_CC = new int[3];

            if (color == COLOR.RED)
            {
                R_CC[0] = colorValue;
                R_CC[1] = 0;
                R_CC[2] = 0;

                G_CC[0] = 0;
                G_CC[1] = 0;
                G_CC[2] = 0;

                B_CC[0] = 0;
                B_CC[1] = 0;
                B_CC[2] = 0;
            }
            else if (color == COLOR.GREEN)
            {
                R_CC[0] = 0;
                R_CC[1] = 0;
                R_CC[2] = 0;

                G_CC[0] = 0;
                G_CC[1] = colorValue;
                G_CC[2] = 0;

                B_CC[0] = 0;
                B_CC[1] = 0;
                B_CC[2] = 0;
            }
            else if (color == COLOR.BLUE)
            {
                R_CC[0] = 0;
                R_CC[1] = 0;
                R_CC[2] = 0;

                G_CC[0] = 0;
                G_CC[1] = 0;
                G_CC[2] = 0;

                B_CC[0] = 0;
                B_CC[1] = 0;
                B_CC[2] = colorValue;

            }
            else
            {
                R_CC[0] = colorValue;
                R_CC[1] = 0;
                R_CC[2] = 0;

                G_CC[0] = 0;
                G_CC[1] = colorValue;
                G_CC[2] = 0;

                B_CC[0] = 0;
                B_CC[1] = 0;
                B_CC[2] = colorValue;
            }

            SendCCData(cabinetID, moduleNo, R_CC, G_CC, B_CC);
        }

        void SendCCData(int cabinetID, int moduleNo, int[] R_CC, int[] G_CC, int[] B_CC)
        {
            // Cabinet id 0 means every cabinet placed in cabinetLayout, each handled by a
            // recursive call with its own id.
            if( cabinetID == 0)
            {
                foreach (Cabinet cabinet in cabinetLayout.CabinetList)
                {
                    SendCCData(cabinet.id, moduleNo, R_CC, G_CC, B_CC);
                }
            }
            else
            {
                // Module number 0 means modules 1 to the cabinet's ModuleCount; with 4 modules
                // that is 12 frames with 200 ms after each, about 2.4 s, or 9 frames if the
                // reference module is in this cabinet.
                if (moduleNo == 0)
                {

                    int moduleCount = this.cabinetLayout.getCabinetByID(cabinetID).ModuleCount;
                    for (int no = 1; no <= moduleCount; no++)
                    {
                        // The reference module is skipped only on this path; passing its number as
                        // moduleNo still sends to it.
                        if(cabinetID == ReferenceCabinetID && no == ReferenceModuleNo)
                        {
                            // 기준이 되는 모듈은 무시하고 넘어간다.
                        }
                        else
                        {
                            // Red, green and blue rows go out as three separate frames; the
                            // cabinet id is narrowed to a byte, so only its low 8 bits are sent.
                            send3x1CCData(208, (byte)cabinetID, false, 146, no, COLOR.RED, R_CC);
                            Thread.Sleep(200);
                            send3x1CCData(208, (byte)cabinetID, false, 146, no, COLOR.GREEN, G_CC);
                            Thread.Sleep(200);
                            send3x1CCData(208, (byte)cabinetID, false, 146, no, COLOR.BLUE, B_CC);
                            Thread.Sleep(200);
                        }
                    }
                }
                else
                {
                    send3x1CCData(208, (byte)cabinetID, false, 146, moduleNo, COLOR.RED, R_CC);
                    Thread.Sleep(200);
                    send3x1CCData(208, (byte)cabinetID, false, 146, moduleNo, COLOR.GREEN, G_CC);
                    Thread.Sleep(200);
                    send3x1CCData(208, (byte)cabinetID, false, 146, moduleNo, COLOR.BLUE, B_CC);
                    Thread.Sleep(200);
                }
            }
        }


        /// <summary>
        /// 초기화값 적용
        /// </summary>
        public void ResetModuleCC(int cabinetID, int moduleNo, int resetValue)
        {
            if (socket == null || socket.Connected == false)
            {
                MessageBox.ShowMessageBox("Master Cabinet is not connected.");
                return;
            }

            // Each colour's row has resetValue on the diagonal: red in slot 0, green in slot 1,
            // blue in slot 2.
            int[] R_CC = new int[3] { resetValue, 0, 0 };
            int[] G_CC = new int[3] { 0,  resetValue, 0 };
            int[] B_CC = new int[3] { 0, 0,  resetValue };

            SendCCData(cabinetID, moduleNo, R_CC, G_CC, B_CC);
        }

        /// <summary>
        /// 특정모듈 CC값 적용
        /// </summary>
        public void SendModuleCC(int cabinetID, int moduleNo, CSpotData spotData, COLOR color)
        {
            if (socket == null || socket.Connected == false)
            {
                MessageBox.ShowMessageBox("Master Cabinet is not connected.");
                return;
            }

            // Row-major 3×3 array: R_CC, G_CC and B_CC become rows 0, 1 and 2 of the chosen
            // matrix. A single primary keeps only its own column, so for RED the rows are
            // {m00,0,0}, {m10,0,0}, {m20,0,0}.
            int[] CC = new int[9]; 

            if (color == COLOR.RED)
            {
                // Scales to 14 bits and rounds half up for non-negative values: 1.0 gives 16383,
                // and 0.5 gives 8191.5 + 0.5, truncated to 8192.
                CC[0] = (int)(16383 * spotData.PrimaryColorCCMatrix[0, 0] + 0.5);
                CC[3] = (int)(16383 * spotData.PrimaryColorCCMatrix[1, 0] + 0.5);
                CC[6] = (int)(16383 * spotData.PrimaryColorCCMatrix[2, 0] + 0.5);
                CC[1] = 0;
                CC[4] = 0;
                CC[7] = 0;
                CC[2] = 0;
                CC[5] = 0;
                CC[8] = 0;
            }
            else if (color == COLOR.GREEN)
            {
                CC[0] = 0;
                CC[3] = 0;
                CC[6] = 0;
                CC[1] = (int)(16383 * spotData.PrimaryColorCCMatrix[0, 1] + 0.5);
                CC[4] = (int)(16383 * spotData.PrimaryColorCCMatrix[1, 1] + 0.5);
                CC[7] = (int)(16383 * spotData.PrimaryColorCCMatrix[2, 1] + 0.5);
                CC[2] = 0;
                CC[5] = 0;
                CC[8] = 0;
            }
            else if (color == COLOR.BLUE)
            {
                CC[0] = 0;
                CC[3] = 0;
                CC[6] = 0;
                CC[1] = 0;
                CC[4] = 0;
                CC[7] = 0;
                CC[2] = (int)(16383 * spotData.PrimaryColorCCMatrix[0, 2] + 0.5);
                CC[5] = (int)(16383 * spotData.PrimaryColorCCMatrix[1, 2] + 0.5);
                CC[8] = (int)(16383 * spotData.PrimaryColorCCMatrix[2, 2] + 0.5);
            }
            else if (color == COLOR.WHITE)
            {
                for (int r = 0; r < 3; r++)
                {
                    for (int c = 0; c < 3; c++)
                    {
                        CC[r * 3 + c] = (int)(16383 * spotData.WBCCMatrix[r, c] + 0.5);
                    }
                }
            }
            else
            {
                CC[0] = (int)(16383 * spotData.CCMatrix[0 ,0] + 0.5);
                CC[3] = (int)(16383 * spotData.CCMatrix[1, 0] + 0.5);
                CC[6] = (int)(16383 * spotData.CCMatrix[2, 0] + 0.5);
                CC[1] = (int)(16383 * spotData.CCMatrix[0, 1] + 0.5);
                CC[4] = (int)(16383 * spotData.CCMatrix[1, 1] + 0.5);
                CC[7] = (int)(16383 * spotData.CCMatrix[2, 1] + 0.5);
                CC[2] = (int)(16383 * spotData.CCMatrix[0, 2] + 0.5);
                CC[5] = (int)(16383 * spotData.CCMatrix[1, 2] + 0.5);
                CC[8] = (int)(16383 * spotData.CCMatrix[2, 2] + 0.5);
            }

            // Clamps to 0..16383 because each coefficient travels as 14 bits; without this,
            // negatives or values above 1.0 would lose their high bits to the masks in
            // send3x1CCData.
            for (int i = 0; i < 9; i++)
            {
                if (CC[i] < 0) CC[i] = 0;
                if (CC[i] > 16383) CC[i] = 16383;
            }

            int[] R_CC = new int[3] { CC[0], CC[1], CC[2] };
            int[] G_CC = new int[3] { CC[3], CC[4], CC[5] };
            int[] B_CC = new int[3] { CC[6], CC[7], CC[8] };

            SendCCData(cabinetID, moduleNo, R_CC, G_CC, B_CC);

        }

        private void send3x1CCData(byte cmd, byte id, bool is2Length, int subCmd, int moduleID, COLOR color, int[] CC)
        {
            // Frame layout: 0xAA, cmd, id, a length (one byte, or two big-endian bytes when
            // is2Length), the optional subCmd, one configuration byte, six coefficient bytes and a
            // checksum; as SendCCData calls it, the length is 8 and the frame is 13 bytes.
            if (socket == null || socket.Connected == false)
            {
                MessageBox.ShowMessageBox("Master Cabinet is not connected.");
                return;
            }

            int cur = 0;
            int _3x1CCLen = 7;


            byte[] SndBuf = new byte[1024];
            SndBuf[cur++] = 0xAA;

            SndBuf[cur++] = cmd;
            SndBuf[cur++] = id;

            // The length counts the bytes from subCmd through the last coefficient byte; a
            // negative subCmd leaves that byte out and gives 7.
            int moduleCCLen = subCmd >= 0 ? _3x1CCLen + 1 : _3x1CCLen;
            if (is2Length)
            {
                SndBuf[cur++] = (byte)((moduleCCLen >> 8) & 0xFF);
                SndBuf[cur++] = (byte)(moduleCCLen & 0xFF);
            }
            else
            {
                SndBuf[cur++] = (byte)(moduleCCLen);
            }

            if (subCmd >= 0)
            {
                SndBuf[cur++] = (byte)subCmd;
            }

            Byte cfgData = 0x00;
            byte[] cc = new byte[6];

            // Keeps moduleID's low three bits in bits 4–6 and the colour's low two bits in bits
            // 2–3, and sets bits 0–1; module 3 contributes 0x30.
            cfgData = (byte)(((moduleID << 4) & 0x70) | (((int)color << 2) & 0x0C) | 3);
            // Each coefficient becomes a 6-bit high byte followed by an 8-bit low byte: 16383
            // gives 0x3F 0xFF, and 8192 gives 0x20 0x00.
            cc[0] = (byte)((CC[0] >> 8) & 0x3F);            
            cc[1] = (byte)(CC[0] & 0xFF);
            cc[2] = (byte)((CC[1] >> 8) & 0x3F);
            cc[3] = (byte)(CC[1] & 0xFF);
            cc[4] = (byte)((CC[2] >> 8) & 0x3F);
            cc[5] = (byte)(CC[2] & 0xFF);

            SndBuf[cur++] = cfgData;

            for (int i = 0; i < 6; i++)
            {
                SndBuf[cur++] = cc[i];
            }

            // The checksum is the low byte of the sum of every byte after the 0xAA header.
            int sum = 0;
            for (int i = 1; i < cur; i++)
            {
                sum += SndBuf[i];
            }
            SndBuf[cur++] = (byte)(sum & 0xFF);

            // Sends only the cur bytes filled, not the whole 1024-byte buffer.
            socket.Send(SndBuf, cur, SocketFlags.None);
        }

        public void disconnect()
        {
            if (socket != null)
            {
                // Shutdown is called only on a connected socket, while Close runs either way.
                if (socket.Connected)
                    socket.Shutdown(SocketShutdown.Both);
                socket.Close();
                // With the field cleared, later send calls report "not connected" instead of using
                // a closed socket.
                socket = null;
            }
        }

        public void Dispose()
        {
            disconnect();
        }
    }
}
