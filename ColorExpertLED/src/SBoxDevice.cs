/*
 * Keeps the master cabinets of a screen keyed by group ID and a TCP link to the device on port
 * 1515. Two lookup methods walk the cabinet layouts to pick the module next to a reference module,
 * first within a cabinet, then across cabinets and from groups 1 and 2 into groups 3 and 4.
 * connectSbox opens the socket and starts a thread that drains incoming bytes, and send, used by
 * the screen setters, writes through that socket. Dispose closes the socket and then disposes each
 * registered cabinet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace ColorExpertLED
{
    public class SBoxDevice : IDisposable
    {
        /// <summary>
        /// Keyed by group ID; the screen lookup only recognises groups 1 to 4 and pairs 1 with 3
        /// and 2 with 4.
        /// </summary>
        private Dictionary<int, MasterCabinet> masterCabinets = new Dictionary<int, MasterCabinet>();

        private string sboxIP;
        private Socket sboxSocket;
        private System.Threading.Thread sboxSocketThread;
        private bool disconnectFlag;

        public SBoxDevice(string sboxIp)
        {
            sboxIP = sboxIp;
        }
        /// <summary>
        /// Returns the live dictionary itself, so callers that change it change this device's
        /// cabinets.
        /// </summary>
        public Dictionary<int, MasterCabinet> MasterCabinets { 
            get { 
                return masterCabinets; 
            } 
        }

        /// <summary>
        /// A duplicate group ID is ignored silently, so the first cabinet registered for a group
        /// keeps its IP.
        /// </summary>
        public void addMasterCabinet(int groupID, string ip)
        {
            if (!masterCabinets.ContainsKey(groupID))
            {
                masterCabinets.Add(groupID, new MasterCabinet(groupID, ip));
            }
        }
        /// <summary>
        /// Always returns Success; only the out value varies.
        /// </summary>
        public FindTargetModuleResult getTargetModuleByReferenceModuleInCabinet(int refGroupID, int refCabinetID, 
            int refModuleID, int targetGroupID, int targetCabinetID, out int targetModuleID)
        {
            /* same cabinet
             */
            if ((refGroupID != targetGroupID) || (refCabinetID != targetCabinetID))
            {
                // When the target lies in another cabinet or group, its first module is chosen.
                targetModuleID = 1;
                return FindTargetModuleResult.Success;
            }

            // Dictionary indexing throws KeyNotFoundException if refGroupID was never registered.
            var cabinet = masterCabinets[refGroupID].cabinetLayout.getCabinetByID(refCabinetID);
            // Modules are numbered row by row from 1, so a multiple of ModuleCol is the last
            // module of a row and the step goes back, otherwise forward. With ModuleCol 4, module
            // 8 gives 7 and module 5 gives 6.
            if(refModuleID % cabinet.ModuleCol == 0)
            {
                targetModuleID = refModuleID - 1;
            } else
            {
                targetModuleID = refModuleID + 1;
            }
            return FindTargetModuleResult.Success;
        }

        /// <summary>
        /// Finds the module to the right of the reference in reading order across the whole screen;
        /// a negative reference ID asks for the first module instead.
        /// </summary>
        public FindTargetModuleResult getTargetModuleByReferenceModuleInScreen(int refGroupID, int refCabinetID, int refModuleID, 
            out int targetGroupID, out int targetCabinetID, out int targetModuleID)
        {
            if((refGroupID < 0) || (refCabinetID < 0) || (refModuleID < 0))            
            { 
                /* select first module 
                 */
                if(masterCabinets.Count > 0)
                {
                    // The lowest present group ID from 1 to 4 is taken, with its first listed
                    // cabinet and module 1.
                    for (int i = 1; i <= 4; i++ )
                    {
                        if(masterCabinets.Keys.Contains(i))
                        {
                            var masterCabinet = masterCabinets[i];
                            targetGroupID = i;
                            targetCabinetID = masterCabinet.cabinetLayout.CabinetList[0].id;
                            targetModuleID = 1;
                            return FindTargetModuleResult.Success;
                        }
                    }
                } else
                {
                    /* cannot find module cabinet */
                    targetGroupID = 0; targetCabinetID = 0; targetModuleID = 0;
                    return FindTargetModuleResult.NotFoundRefModule;
                }
            }

            // The outs start at zero, so any return below that does not set one leaves it at 0.
            targetGroupID = 0; targetCabinetID = 0; targetModuleID = 0;
            var cabinetLayout = masterCabinets[refGroupID].cabinetLayout;
            var refModuleCabinet = cabinetLayout.getCabinetByID(refCabinetID);
            // Locates the reference module by counting modules row by row from 1. With 2 rows of 3
            // columns, module 5 lands at row 1, column 1; an ID of 0 or above 6 leaves the
            // location null.
            RowCol refModuleLocation = null;
            int moduleNo = 1;
            for(int i=0; i<refModuleCabinet.ModuleRow; i++)
            {
                for(int j=0; j<refModuleCabinet.ModuleCol; j++)
                {
                    if(moduleNo == refModuleID)
                    {
                        refModuleLocation = new RowCol(i, j);
                        // The break only leaves the inner loop; the null check below ends the
                        // outer one.
                        break;
                    }
                    moduleNo += 1;
                }
                if(refModuleLocation != null)
                {
                    break;
                }
            }
            if (refModuleLocation == null)
            {
                /* cannot find reference module location 
                 */
                return FindTargetModuleResult.NotFoundRefModule;
            }
            else
            {
                /* Case 1: same cabinet next module */
                if (refModuleLocation.col < refModuleCabinet.ModuleCol-1)
                {
                    // The module is not in the last column, so the next number is its right-hand
                    // neighbour.
                    targetGroupID = refGroupID;
                    targetCabinetID = refCabinetID;
                    targetModuleID = refModuleID + 1;
                }
                else
                {
                    // The module is in the last column, so the step moves to the cabinet to the
                    // right in the group's cabinet grid.
                    var refCabinetLoc = cabinetLayout.CabinetLocation(refCabinetID);
                    /* same group, different cabinet */
                    if(refCabinetLoc.col != cabinetLayout.Col - 1)
                    {
                        targetGroupID = refGroupID;
                        var targetCabinetLoc = new RowCol(refCabinetLoc.row, refCabinetLoc.col+1);
                        var targetCabinet = cabinetLayout.getCabinetByXY(targetCabinetLoc);
                        if(targetCabinet != null)
                        {
                            targetCabinetID = targetCabinet.id;
                            if(refModuleCabinet.ModuleCol == targetCabinet.ModuleCol &&
                                refModuleCabinet.ModuleRow == targetCabinet.ModuleRow)
                            {
                                // Both grids match, so this is the first module of the same row in
                                // the next cabinet. With ModuleCol 4, module 8 (row 1, column 3)
                                // gives 8 - 3 = 5, row 1, column 0.
                                targetModuleID = refModuleID - (targetCabinet.ModuleCol - 1);
                            } else
                            {
                                // Group and cabinet are already set here while the module ID stays
                                // 0.
                                return FindTargetModuleResult.ModuleLayoutDiff;
                            }
                        } else
                        {
                            // No cabinet sits at that grid position, so the previous module in the
                            // same cabinet is chosen.
                            targetGroupID = refGroupID;
                            targetCabinetID = refCabinetID;
                            targetModuleID = refModuleID - 1;
                        }
                    } else
                    {
                        /* last cabinet in row */
                        if(refGroupID == 1 || refGroupID == 2)
                        {
                            // Groups 1 and 2 continue into groups 3 and 4, at the same cabinet row
                            // and column 0.
                            int nextTargetGroupID = refGroupID + 2;
                            if(masterCabinets.ContainsKey(nextTargetGroupID))
                            {
                                /* different group 
                                 */
                                var refMasterCabinet = masterCabinets[refGroupID];
                                var targetMasterCabinet = masterCabinets[nextTargetGroupID];
                                // The two groups must have the same number of cabinet rows for the
                                // row to carry across.
                                if(refMasterCabinet.cabinetLayout.Row == targetMasterCabinet.cabinetLayout.Row)
                                {
                                    var refMasterCabinetLoc = refMasterCabinet.cabinetLayout.CabinetLocation(refCabinetID);
                                    targetGroupID = nextTargetGroupID;
                                    var targetCabinet = targetMasterCabinet.cabinetLayout.getCabinetByXY(new RowCol(refMasterCabinetLoc.row, 0));
                                    targetCabinetID = targetCabinet.id;
                                    if(refModuleCabinet.ModuleCol == targetCabinet.ModuleCol &&
                                        refModuleCabinet.ModuleRow == targetCabinet.ModuleRow)
                                    {
                                        targetModuleID = refModuleID - (targetCabinet.ModuleCol - 1);
                                    } else
                                    {
                                        return FindTargetModuleResult.ModuleLayoutDiff;
                                    }
                                }
                                else
                                {
                                    // With unequal row counts only the group is set; cabinet and
                                    // module stay 0 and Success is still returned.
                                    targetGroupID = nextTargetGroupID;
                                }
                            }                            
                            else
                            {
                                // No continuation group is registered, so the previous module in
                                // the same cabinet is chosen.
                                targetGroupID = refGroupID;
                                targetCabinetID = refCabinetID;
                                targetModuleID = refModuleID - 1;
                            }
                        } else if(refGroupID == 3 || refGroupID == 4)
                        {
                            // Groups 3 and 4 have no group further right, so the step goes back
                            // one module.
                            targetGroupID = refGroupID;
                            targetCabinetID = refCabinetID;
                            targetModuleID = refModuleID - 1;
                        } else
                        {
                            /* cannot find next module */
                            return FindTargetModuleResult.NotFoundRefModule;
                        }
                    }
                }
            }
            return FindTargetModuleResult.Success;
        }
        
        public string IP { get { return sboxIP; } }
        /// <summary>
        /// Socket.Connected reports the state as of the socket's last operation, not a live check.
        /// </summary>
        public bool Connected {
            get
            { 
                if(sboxSocket == null)
                {
                    return false;
                }
                return sboxSocket.Connected;
            }
        }
        /// <summary>
        /// A malformed IP makes IPAddress.Parse throw and a refused connection makes Connect throw;
        /// both land in the catch, which releases any socket, shows the message and returns false.
        /// </summary>
        public bool connectSbox()
        {
            try
            {
                IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(IP), 1515);
                // A second connect releases the previous socket; its reader then ends.
                disconnectSBox();
                sboxSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                sboxSocket.Connect(endPoint);
                if (sboxSocket.Connected)
                {
                    // The reader thread is started only once the connection is up and is handed
                    // the new socket as its state.
                    sboxSocketThread = new System.Threading.Thread(sboxClientWorkerThread);
                    sboxSocketThread.Start(sboxSocket);
                    disconnectFlag = false;
                }
                return true;
            }
            catch(Exception ex)
            {
                disconnectSBox();
                MessageBox.ShowMessageBox("S-Box Connect failed : " + ex.Message);
                return false;
            }
        }
        public void disconnectSBox()
        {
            // A null socket is left as it is; an unconnected one is only closed.
            if (sboxSocket != null)
            {
                if (sboxSocket.Connected)
                    sboxSocket.Disconnect(false);
                sboxSocket.Close();
                // Clearing the field makes Connected report false and lets the next connect start
                // fresh.
                sboxSocket = null;
            }
        }
        private void sboxClientWorkerThread(object state)
        {
            // One buffer is reused for every read since the contents are never used.
            Byte[] bytes = new Byte[1024];
            // disconnectSBox clears the field, so the thread is handed its own reference.
            Socket socket = (Socket)state;
            // Incoming bytes are read and discarded. The loop ends when the socket disconnects,
            // the device closes the connection (Receive returns 0) or Receive throws, for example
            // after the socket is closed.
            while (socket.Connected)
            {
                try
                {
                    if (socket.Receive(bytes) == 0)
                        break;
                } catch(Exception)
                {
                    break;
                }
            }
        }
        /// <summary>
        /// Builds a frame of 0xAA, cmd, id, a length of one byte or two bytes high first, an
        /// optional subcommand byte, the data, and a checksum. For SetRedScreen this is AA FE 01 02
        /// 51 1A, then 0xFE+0x01+0x02+0x51+0x1A = 0x16C, whose low byte 0x6C is the checksum.
        /// </summary>
        private void send(byte cmd, byte id, bool is2Length, int subCmd, Byte[] data, int dataLength)
        {
            int index = 0;
            // The whole frame, header and checksum included, has to fit in these 1024 bytes.
            Byte[] bytes = new Byte[1024];
            bytes[index++] = 0xAA;
            bytes[index++] = cmd;
            bytes[index++] = id;
            // A negative subCmd means no subcommand byte; otherwise the length counts that byte as
            // well as the data.
            int lengthField = subCmd >= 0 ? (dataLength + 1) : dataLength;
            if (is2Length)
            {
                bytes[index++] = (byte)((lengthField >> 8) & 0xFF);
                bytes[index++] = (byte)(lengthField & 0xFF);
            }
            else
            {
                // The single-byte form keeps only the low 8 bits of the length.
                bytes[index++] = (byte)lengthField;
            }
            if (subCmd >= 0)
            {
                bytes[index++] = (byte)subCmd;
            }
            for (int i = 0; i < dataLength; i++)
            {
                bytes[index++] = data[i];
            }
            int cksum = 0;
            // Starting at 1 leaves the 0xAA header out of the sum; only the low byte of the total
            // is sent.
            for (int i = 1; i < index; i++)
            {
                cksum += bytes[i];
            }
            bytes[index++] = (byte)(cksum & 0xFF);
            // Only the bytes written are sent, not the full buffer.
            sboxSocket.Send(bytes, index, SocketFlags.None);
        }
        /// <summary>
        /// Every screen setter sends the same frame (cmd 0xFE, id 0x01, one-byte length, subcommand
        /// 0x51) and differs only in its single data byte.
        /// </summary>
        public void SetBypassScreen()
        {
            Byte[] data = new byte[1];
            data[0] = 0xFF;
            send(0xFE, 0x01, false, 0x51, data, 1);
        }
        public void SetRedScreen()
        {
            Byte[] data = new byte[1];
            data[0] = 0x1A;
            send(0xFE, 0x01, false, 0x51, data, 1);
        }
        public void SetBlueScreen()
        {
            Byte[] data = new byte[1];
            data[0] = 0x3A;
            send(0xFE, 0x01, false, 0x51, data, 1);
        }
        public void SetGreenScreen()
        {
            Byte[] data = new byte[1];
            data[0] = 0x2A;
            send(0xFE, 0x01, false, 0x51, data, 1);
        }
        public void SetWhiteScreen()
        {
            Byte[] data = new byte[1];
            data[0] = 0x0A;
            send(0xFE, 0x01, false, 0x51, data, 1);
        }
        /// <summary>
        /// The socket is closed before the cabinets are disposed; the dictionary keeps its entries
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            disconnectSBox();
            foreach (var groupId in masterCabinets.Keys)
            {
                masterCabinets[groupId].Dispose();
            }
        }
    }
}
