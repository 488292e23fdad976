// Stand-in for the MIL library (assembly Matrox.MatroxImagingLibrary): the frame-grabber boards and their
// driver are not to be had here. It holds only the members that the firmware updater calls.
// The installed boards are read from the text file named by the MIL_BOARDS variable, one a line:
// descriptor, device number, serial number, firmware version on the board, firmware version the driver carries.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Matrox.MatroxImagingLibrary
{
    public static class MIL
    {
        #region Constants...

        public const long M_NULL = 0;
        public const long M_DEFAULT = 0x10000000;
        public const long M_NO = 0;
        public const long M_YES = 1;
        public const long M_DEV0 = 0;
        public const string M_SYSTEM_HOST = "M_SYSTEM_HOST";

        // Application inquiries; the indexed ones take the index of the installed system added to them.
        public const long M_INSTALLED_SYSTEM_COUNT = 1000;
        public const long M_INSTALLED_SYSTEM_DESCRIPTOR = 2000;
        public const long M_INSTALLED_SYSTEM_DEVICE_COUNT = 3000;

        // System inquiries and controls.
        public const long M_SERIAL_NUMBER = 4000;
        public const long M_FIRMWARE_UPDATE_REQUIRED = 4001;
        public const long M_FIRMWARE_UPDATE = 4002;

        #endregion

        #region Private variables...

        private const int DESCRIPTOR = 0, DEVICE = 1, SERIAL = 2, FIRMWARE = 3, DRIVER_FIRMWARE = 4;

        private static string m_BoardFile;
        private static List<string[]> m_Boards = new List<string[]>();

        #endregion

        #region Application...

        /// <summary>
        /// Reads the installed boards from the file named by MIL_BOARDS; none are installed without it.
        /// </summary>
        public static long MappAlloc(long InitFlag, ref long ContextAppIdPtr)
        {
            m_BoardFile = Environment.GetEnvironmentVariable("MIL_BOARDS");
            m_Boards = new List<string[]>();
            if (!string.IsNullOrEmpty(m_BoardFile) && File.Exists(m_BoardFile))
            {
                foreach (string sLine in File.ReadAllLines(m_BoardFile))
                {
                    string[] oFields = sLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (oFields.Length == 5)
                    {
                        m_Boards.Add(oFields);
                    }
                }
            }
            ContextAppIdPtr = 1;
            return ContextAppIdPtr;
        }

        public static void MappFree(long ContextAppId)
        {
            m_Boards = new List<string[]>();
        }

        public static void MappInquire(long ContextAppId, long InquireType, ref long UserVarPtr)
        {
            List<string> oSystems = InstalledSystems();
            if (InquireType == M_INSTALLED_SYSTEM_COUNT)
            {
                UserVarPtr = oSystems.Count;
            }
            else
            {
                string sDescriptor = oSystems[(int)(InquireType - M_INSTALLED_SYSTEM_DEVICE_COUNT)];
                UserVarPtr = m_Boards.Count(oBoard => oBoard[DESCRIPTOR] == sDescriptor);
            }
        }

        public static void MappInquire(long ContextAppId, long InquireType, StringBuilder UserVarPtr)
        {
            UserVarPtr.Clear().Append(InstalledSystems()[(int)(InquireType - M_INSTALLED_SYSTEM_DESCRIPTOR)]);
        }

        /// <summary>
        /// The host system is always installed; each board's descriptor follows it once.
        /// </summary>
        private static List<string> InstalledSystems()
        {
            List<string> oSystems = new List<string> { M_SYSTEM_HOST };
            oSystems.AddRange(m_Boards.Select(oBoard => oBoard[DESCRIPTOR]).Distinct());
            return oSystems;
        }

        #endregion

        #region System...

        /// <summary>
        /// The system's identifier is its line in the board file, counted from 1. A board that is not
        /// installed gives M_NULL, and MIL reports the error on standard error.
        /// </summary>
        public static long MsysAlloc(string SystemDescriptor, long SystemNum, long InitFlag, ref long SysIdPtr)
        {
            SysIdPtr = m_Boards.FindIndex(oBoard => oBoard[DESCRIPTOR] == SystemDescriptor && oBoard[DEVICE] == (SystemNum - M_DEV0).ToString()) + 1;
            if (SysIdPtr == M_NULL)
            {
                Console.Error.WriteLine("MIL error: MsysAlloc: no device {0} of {1} is installed.", SystemNum - M_DEV0, SystemDescriptor);
            }
            return SysIdPtr;
        }

        public static void MsysFree(long SysId)
        {
        }

        public static void MsysInquire(long SysId, long InquireType, StringBuilder UserVarPtr)
        {
            UserVarPtr.Clear().Append(m_Boards[(int)SysId - 1][SERIAL]);
        }

        /// <summary>
        /// M_FIRMWARE_UPDATE_REQUIRED: M_YES while the board's firmware is older than the driver's.
        /// </summary>
        public static void MsysInquire(long SysId, long InquireType, ref long UserVarPtr)
        {
            string[] oBoard = m_Boards[(int)SysId - 1];
            UserVarPtr = new Version(oBoard[FIRMWARE]) < new Version(oBoard[DRIVER_FIRMWARE]) ? M_YES : M_NO;
        }

        /// <summary>
        /// M_FIRMWARE_UPDATE: writes the driver's firmware to the board, and saves the board file.
        /// </summary>
        public static void MsysControl(long SysId, long ControlType, long ControlValue)
        {
            string[] oBoard = m_Boards[(int)SysId - 1];
            oBoard[FIRMWARE] = oBoard[DRIVER_FIRMWARE];
            File.WriteAllLines(m_BoardFile, m_Boards.Select(oFields => string.Join(" ", oFields)));
        }

        #endregion
    }
}
