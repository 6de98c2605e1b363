/*
 * Updates a Wi-Fi SD card's firmware from a Windows Forms window. A WMI watcher rescans removable
 * drives on every disk event and records one card in SD_Card, while CheckInternet and
 * readServerFirmwareVersion fetch the latest version and release date from the configured server.
 * The Start button runs three background workers in a fixed chain, each started from the previous
 * one's completion: checkHW (copies autorun.sh, has the user re-plug the card and reads its
 * version and Wi-Fi module from the raw FAT volume), download (waits 30 s, downloads four files
 * chosen by version and module, copies autorun_fu.sh and asks for another re-plug) and main (polls
 * the card's version until it matches the server's). SD_Card, isRePlug, SDFirmwareVersion and the
 * other fields are written from the WMI and worker threads without locking, and timer1 copies them
 * into the labels on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Management;
using System.Xml;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;

namespace FirmwareUpdateTool_OnePort
{
    public partial class Form1 : Form
    {
        #region DllImport
        /// <summary>
        /// Opens the raw volume (\\.\ plus the drive name, such as \\.\E:) for SDInitialOK,
        /// ReadSDVersion and ReadWiFiModule; each wraps the returned SafeFileHandle in a read-only
        /// FileStream, and SetLastError = true is what lets the IsInvalid branch report
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern SafeFileHandle CreateFile(
             string lpFileName,
             EFileAccess dwDesiredAccess,
             EFileShare dwShareMode,
             IntPtr lpSecurityAttributes,
             ECreationDisposition dwCreationDisposition,
             EFileAttributes dwFlagsAndAttributes,
             IntPtr hTemplateFile
         );

        #endregion DllImport

        #region Constant and Variable declaration
        /// <summary>
        /// State codes kept in SD_Card.state; timer1_Tick treats any value above PlugOut except
        /// waitInitial as a present card, so the numeric order matters if codes are added or
        /// renumbered.
        /// </summary>
        const int PlugOut = 0;
        const int PlugIn = 1;
        const int UpdatePass = 2;
        const int UpdateFail = 3;
        const int TestStart = 4;
        const int waitInitial = 5;
        const int checkState = 6;

        /// <summary>
        /// The constructor applies this client size through SetClientSizeCore, and InitialUI and
        /// every label-centering line use x = 400, which is half of formWidth.
        /// </summary>
        const int formWidth = 800;
        const int formHeight = 533;
        /// <summary>
        /// Serves both as progressBar1.Maximum and as the upper bound of the main worker's roughly
        /// one-second polling loop, so every worker scales its ReportProgress values into the range
        /// 0 to 200.
        /// </summary>
        const int timeforUpdate = 200;

        /// <summary>
        /// True while a worker waits for the card to be removed and reinserted; OnWMIEvent then
        /// skips GetStorageCard so drivePath survives the removal, and the ProgressChanged handlers
        /// use it to choose between the remove/insert prompts and the ordinary step text.
        /// </summary>
        bool isRePlug = false;
        /// <summary>
        /// Set by CheckInternet in the constructor and on a Start click, and cleared after a failed
        /// download so the next Start click pings again.
        /// </summary>
        bool isNetworkOK;
        /// <summary>
        /// Handed from the download worker's DoWork to its RunWorkerCompleted, which starts
        /// mainBackgroundWorker only when this is true.
        /// </summary>
        bool isDownloadFinish = false;

        const string softwareVersion = "1.6";
        /// <summary>
        /// The only card the tool tracks; GetStorageCard writes it on the WMI thread, the workers
        /// write it on their threads, and timer1_Tick reads it on the UI thread.
        /// </summary>
        WiFiSD_Device SD_Card;
        /// <summary>
        /// Created and started in the constructor and stopped in Form1_FormClosed.
        /// </summary>
        ManagementEventWatcher w;
        /// <summary>
        /// Name of the devcon executable chosen in ReadDeviceID and run by RePlugCard, so
        /// ReadDeviceID has to run before any RePlugCard call.
        /// </summary>
        string toolType;
        /// <summary>
        /// Loop counter for the checkHW and main workers, reset by StartButton_Click and by the
        /// main worker's completion; it is not the timer1 control.
        /// </summary>
        int timer;
        /// <summary>
        /// Cleared to "" whenever GetStorageCard or checkPic3Worker takes a new card, filled by the
        /// checkHW worker and polled by the main worker; "" means the card's version has not been
        /// read.
        /// </summary>
        string SDFirmwareVersion;
        /// <summary>
        /// Filled only by readServerFirmwareVersion and left null until that read succeeds; the
        /// main worker compares the card's version against it.
        /// </summary>
        string ServerFirmwareVersion;
        string releaseDate;
        /// <summary>
        /// Starts as "" and is filled by the checkHW worker from the card's hardware.info; a value
        /// of "ar6003" in any case forces the AR6003 file set in the download worker.
        /// </summary>
        string wifiModule;

        /// <summary>
        /// Access-right flags for CreateFile; the raw volume readers pass only GenericRead.
        /// </summary>
        [Flags]
        public enum EFileAccess : uint
        {
            // Standart Section

            AccessSystemSecurity = 0x1000000,   // AccessSystemAcl access type
            MaximumAllowed = 0x2000000,     // MaximumAllowed access type

            Delete = 0x10000,
            ReadControl = 0x20000,
            WriteDAC = 0x40000,
            WriteOwner = 0x80000,
            Synchronize = 0x100000,

            StandardRightsRequired = 0xF0000,
            StandardRightsRead = ReadControl,
            StandardRightsWrite = ReadControl,
            StandardRightsExecute = ReadControl,
            StandardRightsAll = 0x1F0000,
            SpecificRightsAll = 0xFFFF,

            //  These are the generic rights.

            GenericRead = 0x80000000,
            GenericWrite = 0x40000000,
            GenericExecute = 0x20000000,
            GenericAll = 0x10000000,

            // File Specific Access Rights

            FILE_READ_DATA = (0x0001),      // file & pipe
            FILE_LIST_DIRECTORY = (0x0001),     // directory

            FILE_WRITE_DATA = (0x0002),     // file & pipe
            FILE_ADD_FILE = (0x0002),       // directory

            FILE_APPEND_DATA = (0x0004),    // file
            FILE_ADD_SUBDIRECTORY = (0x0004),   // directory
            FILE_CREATE_PIPE_INSTANCE = (0x0004),   // named pipe

            FILE_READ_EA = (0x0008),            // file & directory

            FILE_WRITE_EA = (0x0010),       // file & directory

            FILE_EXECUTE = (0x0020),    // file
            FILE_TRAVERSE = (0x0020),   // directory

            FILE_DELETE_CHILD = (0x0040),   // directory

            FILE_READ_ATTRIBUTES = (0x0080),    // all

            FILE_WRITE_ATTRIBUTES = (0x0100),   // all

            SPECIFIC_RIGHTS_ALL = 0x00FFFF,

            FILE_ALL_ACCESS = StandardRightsRequired | Synchronize | 0x1ff,

            FILE_GENERIC_READ = StandardRightsRead |
                FILE_READ_DATA | FILE_READ_ATTRIBUTES | FILE_READ_EA |
                Synchronize,

            FILE_GENERIC_WRITE = StandardRightsRead |
                FILE_WRITE_DATA | FILE_WRITE_ATTRIBUTES | FILE_WRITE_EA |
                FILE_APPEND_DATA | Synchronize,

            FILE_GENERIC_EXECUTE = StandardRightsExecute |
                FILE_READ_ATTRIBUTES | FILE_EXECUTE | Synchronize
        }
        /// <summary>
        /// CreateFile creation dispositions; the readers pass only OpenExisting, because a volume
        /// can be opened but not created.
        /// </summary>
        public enum ECreationDisposition : uint
        {
            New = 1,
            CreateAlways = 2,
            OpenExisting = 3,
            OpenAlways = 4,
            TruncateExisting = 5
        }
        /// <summary>
        /// Attribute and flag bits for CreateFile; the readers pass NoBuffering | RandomAccess, and
        /// every seek they make stays on a multiple of 512 bytes, in line with the alignment
        /// unbuffered access expects.
        /// </summary>
        [Flags]
        public enum EFileAttributes : uint
        {
            Readonly = 0x00000001,
            Hidden = 0x00000002,
            System = 0x00000004,
            Directory = 0x00000010,
            Archive = 0x00000020,
            Device = 0x00000040,
            Normal = 0x00000080,
            Temporary = 0x00000100,
            SparseFile = 0x00000200,
            ReparsePoint = 0x00000400,
            Compressed = 0x00000800,
            Offline = 0x00001000,
            NotContentIndexed = 0x00002000,
            Encrypted = 0x00004000,
            Write_Through = 0x80000000,
            Overlapped = 0x40000000,
            NoBuffering = 0x20000000,
            RandomAccess = 0x10000000,
            SequentialScan = 0x08000000,
            DeleteOnClose = 0x04000000,
            BackupSemantics = 0x02000000,
            PosixSemantics = 0x01000000,
            OpenReparsePoint = 0x00200000,
            OpenNoRecall = 0x00100000,
            FirstPipeInstance = 0x00080000
        }
        /// <summary>
        /// Share flags for CreateFile; the readers pass Read | Write so their open can exist
        /// alongside the handles Windows already holds on the mounted drive.
        /// </summary>
        [Flags]
        public enum EFileShare : uint
        {
            None = 0x00000000,
            /// <summary>
            /// Enables subsequent open operations on an object to request read access.
            /// Otherwise, other processes cannot open the object if they request read access.
            /// If this flag is not specified, but the object has been opened for read access, the function fails.
            /// </summary>
            Read = 0x00000001,
            /// <summary>
            /// Enables subsequent open operations on an object to request write access.
            /// Otherwise, other processes cannot open the object if they request write access.
            /// If this flag is not specified, but the object has been opened for write access, the function fails.
            /// </summary>
            Write = 0x00000002,
            /// <summary>
            /// Enables subsequent open operations on an object to request delete access.
            /// Otherwise, other processes cannot open the object if they request delete access.
            /// If this flag is not specified, but the object has been opened for delete access, the function fails.
            /// </summary>
            Delete = 0x00000004
        }

        /// <summary>
        /// A mutable struct kept in the SD_Card field; assignments such as SD_Card.state = PlugIn
        /// change the form's copy directly, while a local copy of the struct would not carry
        /// changes back.
        /// </summary>
        public struct WiFiSD_Device
        {
            /// <summary>
            /// Filled by ReadDeviceID: the USB hub's DeviceID for a USB disk, otherwise the disk's
            /// own PNPDeviceID, or "" when nothing matches, in which case RePlugCard does nothing.
            /// </summary>
            public string DeviceID;     //USB Device ID
            /// <summary>
            /// Holds DriveInfo.Name, such as "E:\", so file names are appended straight onto it;
            /// its first two characters give the volume name, and "" means no card, which the
            /// workers treat as an abort signal.
            /// </summary>
            public string drivePath;    //Driver Letter
            public int state;           //PlugIn or PlugOut
            public long freeSpace;      //disk free space
            /// <summary>
            /// Bytes divided by 1,000,000,000 with truncation, so 15,931,539,456 bytes gives 15; a
            /// card under 1,000,000,000 bytes gives 0, which timer1_Tick shows as "No Device".
            /// </summary>
            public int totalSize;       //disk total size, unit in GB

        }

        /// <summary>
        /// The readers use only sectors per cluster and bytes per sector; their product is the
        /// cluster size that turns a cluster number into a byte offset on the volume.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        static extern bool GetDiskFreeSpace(string lpRootPathName, out long lpSectorsPerCluster,
out long lpBytesPerSector, out long lpNumberOfFreeClusters, out long lpTotalNumberOfClusters);
        #endregion Constant and Variable declaration

        #region Form initiallize
        /// <summary>
        /// Initial form with some parameter
        /// </summary>
        public Form1()
        {
            // Has to run first, because InitialUI and the rest of the constructor move and size
            // the controls it creates.
            InitializeComponent();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            SD_Card = new WiFiSD_Device();
            // Replaces the designer's 783x496 client area with 800x533, the size that InitialUI's
            // layout numbers are computed for.
            this.SetClientSizeCore(formWidth, formHeight);

            // Initial UI
            InitialUI();
            //監聽磁碟機的插拔
            w = new ManagementEventWatcher(new WqlEventQuery("select * from __InstanceOperationEvent within 1 where TargetInstance isa 'Win32_DiskDrive'"));
            // The query polls WMI every second for any creation, deletion or modification of a
            // Win32_DiskDrive, and the handler runs on a WMI thread rather than the UI thread.
            w.EventArrived += new EventArrivedEventHandler(OnWMIEvent);
            w.Start();

            // Check Internet connection
            isNetworkOK = CheckInternet();

            //獲取可用的Driver
            GetStorageCard();
            // Matches progressBar1's range to the 0 to 200 scale that every worker reports in.
            progressBar1.Maximum = timeforUpdate;
            progressBar1.Value = 0;

            // Starts empty so the download worker's comparison with "ar6003" has a value even
            // before the checkHW worker has read hardware.info.
            wifiModule = "";
        }
        #endregion Form initiallize

        #region Function
        /// <summary>
        /// Get USB Device ID
        /// </summary>
        public void ReadDeviceID()
        {
            // Defaults to the 32-bit tool and switches to the 64-bit one if any processor reports
            // an AddressWidth of 64.
            toolType = "devcon32.exe";
            ManagementObjectSearcher Search = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_Processor");
            foreach (ManagementObject share in Search.Get())
            {
                if (share["AddressWidth"].ToString() == "64")
                {
                    toolType = "devcon64.exe";
                }
            }
            // Walks disk drive, then partition, then logical disk to find the physical disk that
            // carries drivePath, and then takes a device ID from it.
            string DriveSignal0 = "";
            string DriveSignal1 = "";
            SD_Card.DeviceID = "";
            ManagementObjectSearcher search0 = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_DiskDrive");
            foreach (ManagementObject share in search0.Get())
            {
                // Skips disk drives whose Size is null, such as readers without media.
                if (share["Size"] != null)
                {
                    // Cuts the first four characters off a name such as \\.\PHYSICALDRIVE1,
                    // leaving PHYSICALDRIVE1, which is then searched for inside each partition's
                    // Antecedent path.
                    DriveSignal0 = share["Name"].ToString().Substring(4, share["Name"].ToString().Length - 4);
                    ManagementObjectSearcher search0a = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_DiskDriveToDiskPartition");
                    foreach (ManagementObject share0a in search0a.Get())
                    {
                        if (share0a["Antecedent"].ToString().Contains(DriveSignal0))
                        {
                            // Keeps the whole partition object path, which must equal a
                            // logical-disk Antecedent exactly in the next query.
                            DriveSignal1 = share0a["Dependent"].ToString();
                            ManagementObjectSearcher search0b = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_LogicalDiskToPartition");
                            foreach (ManagementObject share0b in search0b.Get())
                            {
                                if (share0b["Antecedent"].ToString() == DriveSignal1)
                                {
                                    Console.WriteLine(share0b["Dependent"].ToString().Substring(share0b["Dependent"].ToString().Length - 3, 2));
                                    // A Dependent path ends with DeviceID="E:", so its last three
                                    // characters are E:" and their first two, E:, are compared
                                    // with the first two characters of drivePath.
                                    if (share0b["Dependent"].ToString().Substring(share0b["Dependent"].ToString().Length - 3, 2) == SD_Card.drivePath.Substring(0, 2))
                                    {
                                        // For a USB disk the ID passed to devcon comes from the
                                        // Win32_USBHub entry whose DeviceID ends with the same
                                        // text as the disk's PNPDeviceID; any other interface uses
                                        // the disk's own PNPDeviceID.
                                        if (share["InterfaceType"].ToString() == "USB")
                                        {
                                            string s = share["PNPDeviceID"].ToString();
                                            // Keeps the text after the first backslash found at or
                                            // after index 8, minus its last two characters, which
                                            // is the part matched against the hub IDs below.
                                            int index = s.IndexOf(@"\", 8);
                                            s = s.Substring(index + 1, s.Length - index - 3);
                                            ManagementObjectSearcher search0c = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_USBHub");
                                            foreach (ManagementObject share0c in search0c.Get())
                                            {
                                                string ss = share0c["DeviceID"].ToString();
                                                // Keeps the text after the first backslash found at
                                                // or after index 4 of the hub's DeviceID, for
                                                // comparison with the disk's trimmed ID.
                                                index = ss.IndexOf(@"\", 4);
                                                ss = ss.Substring(index + 1, ss.Length - index - 1);
                                                if (s == ss)
                                                {
                                                    // This break leaves only the hub loop; the outer
                                                    // loops keep running.
                                                    SD_Card.DeviceID = share0c["DeviceID"].ToString();
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // This break leaves the logical-disk loop after taking
                                            // the disk's own PNP ID.
                                            SD_Card.DeviceID = share["PNPDeviceID"].ToString();
                                            break;
                                        }
                                    }
                                }
                            }
                            // Leaves the partition loop after the first partition that belongs to
                            // this disk, so only that partition's logical disks are checked.
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Get the storage drive path
        /// </summary>
        private void GetStorageCard()
        {
            // Stays "" when no new card is taken, which clears drivePath below.
            string s = "";
            DriveInfo[] allDrives = DriveInfo.GetDrives();
            foreach (DriveInfo d in allDrives)
            {
                // Only removable drives that are ready are considered; a drive still mounting is
                // ignored until a later WMI event.
                if (d.DriveType == DriveType.Removable && d.IsReady)
                {
                    if (d.Name == SD_Card.drivePath)
                    {
                        // When the tracked card is still present, returns without touching
                        // drivePath or state, so repeated disk events do not bring up the backup
                        // warning again.
                        return;
                    }
                    else
                    {
                        // While the last update failed, a different card is not taken; drivePath
                        // then becomes "" below, state drops to PlugOut, and the next disk event
                        // accepts a card again.
                        if (SD_Card.state != UpdateFail)
                        {
                            //show message
                            MessageBox.Show("Please backup your data before update Wi-Fi SD firmware", "Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button3, MessageBoxOptions.DefaultDesktopOnly);
                            // Records the first new removable drive and clears SDFirmwareVersion,
                            // so the card's version has to be read again before the Start button's
                            // latest-version check can match.
                            s = d.Name;
                            SD_Card.freeSpace = d.AvailableFreeSpace;
                            SD_Card.totalSize = (int)(d.TotalSize / 1000000000);
                            SD_Card.state = PlugIn;
                            SDFirmwareVersion = "";
                            break;
                        }
                    }
                }
            }

            // Assigned even when empty: if the tracked card was removed, drivePath becomes "", and
            // the workers poll for that as their abort signal.
            SD_Card.drivePath = s;

            // Keeps the state during a re-plug (isRePlug) and after a passed update; in every
            // other case an empty path means PlugOut.
            if ((SD_Card.drivePath == "") && (isRePlug == false) && (SD_Card.state != UpdatePass))
            {
                SD_Card.state = PlugOut;
            }
        }


        /// <summary>
        /// Polls SDInitialOK on the given path once a second with the state set to waitInitial, and
        /// gives up after 31 failed tries or as soon as the path's directory disappears.
        /// </summary>
        public void checkPic3Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            int t = 0;
            bool check = true;
            string path = (string)e.Argument;
            while (!SDInitialOK(path))
            {
                t++;
                SD_Card.state = waitInitial;
                System.Threading.Thread.Sleep(1000);
                if (t > 30 || (!System.IO.Directory.Exists(path)))
                {
                    check = false;
                    break;
                }
            }
            // Adopts the path only when no card is tracked, then reads the device ID and re-plugs
            // the card with isRePlug set, so the disk events caused by the re-plug do not clear
            // drivePath.
            if ((check) && (SD_Card.drivePath == ""))
            {
                SD_Card.drivePath = path;
                ReadDeviceID();
                isRePlug = true;
                // Depends on toolType and SD_Card.DeviceID, which ReadDeviceID sets just above.
                RePlugCard(SD_Card.DeviceID);
                isRePlug = false;

                DriveInfo[] allDrives = DriveInfo.GetDrives();
                foreach (DriveInfo d in allDrives)
                {
                    if (d.Name == path)
                    {
                        //show message
                        MessageBox.Show("Please backup your data before update Wi-Fi SD firmware", "Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button3, MessageBoxOptions.DefaultDesktopOnly);
                        SD_Card.freeSpace = d.AvailableFreeSpace;
                        SD_Card.totalSize = (int)(d.TotalSize / 1000000000);
                        SD_Card.state = PlugIn;
                        SDFirmwareVersion = "";
                        // Returning here skips the PlugOut branch, leaving the card recorded as
                        // PlugIn with its size and free space.
                        return;
                    }
                }
            }
            else if (SD_Card.drivePath == "")
            {
                // The card did not pass the check in time and no other card is tracked, so the
                // device is shown as absent.
                SD_Card.state = PlugOut;
            }
        }
        public void checkPic3Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        
        /// <summary>
        /// Reads the FAT boot sector, finds the DCIM entry in the first sector of the root folder
        /// and the 199 entry in the first sector of DCIM, then returns true when the cluster-link
        /// entry for the 199 folder's cluster has a nonzero first byte.
        /// </summary>
        public bool SDInitialOK(string sdcardPath)
        {
            long AddrRoot, AddrVolume, AddrCluster_DCIM, AddrCluster_DATA;
            byte[] clusterBuf, OriginClusterBuf;
            long clusterSize;
            SafeFileHandle handleValue = null;
            System.IO.FileStream sdcard = null;
            bool PowerOK = false;
            try
            {
                //--- Get the cluster size ---
                long SectorsPerCluster, BytesPerSector, NumberOfFreeClusters, TotalNumberOfClusters;
                // With 64 sectors per cluster and 512 bytes per sector, clusterSize is 32768.
                GetDiskFreeSpace(sdcardPath, out SectorsPerCluster, out BytesPerSector, out NumberOfFreeClusters, out TotalNumberOfClusters);
                clusterSize = SectorsPerCluster * BytesPerSector;

                //--- Get the address of the cluster link tabel ---
                handleValue = CreateFile(@"\\.\" + sdcardPath.Substring(0, 2), EFileAccess.GenericRead, EFileShare.Read | EFileShare.Write, IntPtr.Zero, ECreationDisposition.OpenExisting, EFileAttributes.NoBuffering | EFileAttributes.RandomAccess, IntPtr.Zero);
                // A failed open throws, and the catch below turns that into false.
                if (handleValue.IsInvalid)
                {
                    throw new IOException("Unable to access drive. Win32 Error Code " + Marshal.GetLastWin32Error());
                }
                sdcard = new System.IO.FileStream(handleValue, System.IO.FileAccess.Read);
                sdcard.Seek(0, System.IO.SeekOrigin.Begin);
                clusterBuf = new byte[512];
                // Reads the first 512 bytes of the volume, the sector that both address
                // calculations below take their fields from.
                sdcard.Read(clusterBuf, 0, 512);
                // Adds the 16-bit value at bytes 14 to 15 to twice the 32-bit value at bytes 36 to
                // 39 and multiplies the sum by 512; with 32 and 1000 that is (32 + 2000) * 512 =
                // 1,040,384.
                AddrRoot = (clusterBuf[11 + 4] * 256 + clusterBuf[10 + 4] + (clusterBuf[35 + 4] * 256 * 256 * 256 + clusterBuf[34 + 4] * 256 * 256 + clusterBuf[33 + 4] * 256 + clusterBuf[32 + 4]) * 2) * 512;
                // With 32 in bytes 14 to 15, AddrVolume is 16384.
                AddrVolume = (clusterBuf[11 + 4] * 256 + clusterBuf[10 + 4]) * 512;
                sdcard.Seek(AddrRoot, System.IO.SeekOrigin.Begin);
                clusterBuf = new byte[512];
                sdcard.Read(clusterBuf, 0, 512);
                int i, j;
                //--- Search DCIM in root folder ---
                for (i = 0; i < 512; i = i + 32)
                {
                    // Steps through the 32-byte entries of this one sector only (16 entries) and
                    // compares the first four bytes of each with the folder name that the comment
                    // above gives.
                    if (clusterBuf[i] == 0x44 && clusterBuf[i + 1] == 0x43 && clusterBuf[i + 2] == 0x49 && clusterBuf[i + 3] == 0x4D)
                    {
                        // Builds a cluster number from entry bytes 21, 20, 27 and 26, most
                        // significant first.
                        AddrCluster_DCIM = (clusterBuf[i + 17 + 4] * 256 * 256 * 256 + clusterBuf[i + 16 + 4] * 256 * 256 + clusterBuf[i + 23 + 4] * 256 + clusterBuf[i + 22 + 4]);
                        // The data area is treated as starting at AddrRoot with cluster 2, so
                        // cluster 5 with 32768-byte clusters is read at AddrRoot + 98304.
                        sdcard.Seek(AddrRoot + (AddrCluster_DCIM - 2) * clusterSize, System.IO.SeekOrigin.Begin);
                        clusterBuf = new byte[512];
                        sdcard.Read(clusterBuf, 0, 512);
                        //--- Search 199 in DCIM folder ---
                        for (j = 0; j < 512; j = j + 32)
                        {
                            if (clusterBuf[j] == 0x31 && clusterBuf[j + 1] == 0x39 && clusterBuf[j + 2] == 0x39)
                            {
                                AddrCluster_DATA = (clusterBuf[j + 17 + 4] * 256 * 256 * 256 + clusterBuf[j + 16 + 4] * 256 * 256 + clusterBuf[j + 23 + 4] * 256 + clusterBuf[j + 22 + 4]);
                                // The link entry for a cluster is 4 bytes at AddrVolume + cluster
                                // * 4; for cluster 300 that is byte 1200, so offsetAddr is 1200 %
                                // 512 = 176 and the seek below lands on the 512-byte boundary at
                                // AddrVolume + 1024.
                                int offsetAddr = (int)((AddrCluster_DATA * 4) % 512);
                                /* Algorism
                                 * (AddrCluster_DATA * 4) : The entry for this cluster 
                                 * AddrVolume : reserved sector count (boot sector bytes 14 and 15) * 512, the address where the first cluster link entry is stored.
                                 * By this algrism, to know the next cluster link entry.
                                 * */
                                sdcard.Seek((AddrCluster_DATA * 4) + AddrVolume - offsetAddr, System.IO.SeekOrigin.Begin);
                                OriginClusterBuf = new byte[512];
                                sdcard.Read(OriginClusterBuf, 0, 512);
                                // Checks only the first of the entry's four bytes, and any
                                // matching entry that passes leaves PowerOK true.
                                if (OriginClusterBuf[offsetAddr] != 0x00)
                                {
                                    PowerOK = true;
                                }
                            }
                        }
                    }
                }
                // The stream and the handle are closed separately and their errors are ignored, so
                // a close failure cannot change the result.
                try
                {
                    sdcard.Close();
                }
                catch
                {

                }
                try
                {
                    handleValue.Close();
                }
                catch
                {

                }
                if (PowerOK)
                    return true;
                else
                    return false;
                //--- End ---//

            }
            catch (Exception)
            {
                // Any failure, including a missing folder entry that causes an out-of-range read,
                // ends in false, which the checkPic3Worker loop treats as "not ready yet" and
                // retries.
                if (sdcard != null)
                    sdcard.Close();
                if (handleValue != null)
                    handleValue.Close();
                return false;
            }
        }
        #endregion Function

        #region Events: timer, button, WMI, background worker and so on
        /// <summary>
        /// 監聽設備的PLUG-IN和PLUG-OUT
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnWMIEvent(object sender, EventArrivedEventArgs e)
        {
            // Any disk drive change triggers a full rescan in GetStorageCard unless a re-plug is
            // in progress.
            PropertyData pd = e.NewEvent.Properties["TargetInstance"];
            if (pd != null)
            {
                // During a re-plug the card's removal must not clear drivePath, because
                // CheckSDResume compares against it to detect when the card returns.
                if (!isRePlug)
                {
                    GetStorageCard();
                }
            }
        }

        public bool CheckSDResume()
        {

            // True only when the drive named by drivePath is present and ready; an empty drivePath
            // never matches, so this returns false.
            DriveInfo[] allDrives = DriveInfo.GetDrives();
            foreach (DriveInfo d in allDrives)
            {
                if (d.Name == SD_Card.drivePath && d.IsReady)
                {

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Replug Wi-Fi SD
        /// </summary>
        /// <param name="ID">SD USB Device ID</param>
        public void RePlugCard(string ID)
        {
            // Counts 10 ms ticks in the first wait and, after being reset, 1 s ticks in the last
            // wait.
            int timeout=0;
            // With an empty ID nothing is run and the method returns at once.
            if (ID != "")
            {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.FileName = toolType;
                // Has devcon disable every device whose ID starts with the given ID.
                process.StartInfo.Arguments = "disable @" + ID + "*";
                process.Start();


                // Waits while devcon is running or while the card is still visible, for at most
                // about 1001 ticks of 10 ms, roughly 10 seconds.
                while (!process.HasExited || CheckSDResume())
                {
                    System.Threading.Thread.Sleep(10);
                    timeout++;
                    if (timeout > 1000)
                    {
                        break;
                    }
                }
                timeout = 0;
                process.StartInfo.Arguments = "enable @" + ID + "*";
                // Start on the same Process object launches a new devcon run with the enable
                // arguments.
                process.Start();
                // This wait has no timeout; it ends only when devcon exits.
                while (!process.HasExited)
                {
                    System.Threading.Thread.Sleep(10);
                }
                process.Close();

                // Waits up to 11 seconds for the card to return; if it does not, drivePath is
                // cleared, the running worker takes that as an abort, and timer1 shows "No
                // Device".
                while (!CheckSDResume())
                {
                    System.Threading.Thread.Sleep(1000);
                    timeout++;
                    if (timeout > 10)
                    {
                        SD_Card.drivePath = "";
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Check whether connect to Internet
        /// </summary>
        /// <returns></returns>
        public bool CheckInternet()
        {
            try
            {
                // Ping some well-known hosts.
                Ping pingSender = new Ping();
                // The four pings run one after another with timeouts of 5000 + 2000 + 2000 + 2000
                // ms, so an offline machine blocks the caller, the UI thread, for about 11
                // seconds.
                PingReply reply1 = pingSender.Send(ConfigurationManager.AppSettings["PingHost1"], 5000);
                PingReply reply2 = pingSender.Send(ConfigurationManager.AppSettings["PingHost2"], 2000);
                PingReply reply3 = pingSender.Send(ConfigurationManager.AppSettings["PingHost3"], 2000);
                PingReply reply4 = pingSender.Send(ConfigurationManager.AppSettings["PingHost4"], 2000);
                // A single successful reply is enough to count as connected.
                if (reply1.Status == IPStatus.Success || reply2.Status == IPStatus.Success || reply3.Status == IPStatus.Success || reply4.Status == IPStatus.Success)
                {
                    // The server version is read only when online; an exception from reading the
                    // XML lands in the catch below, so the method then reports no connection.
                    readServerFirmwareVersion();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception, such as a missing PingHost setting, counts as not connected.
                return false;
            }
        }

        /// <summary>
        /// 解讀SD卡內的Firmware版本號
        /// </summary>
        /// <param name="path">給SD卡路徑</param>
        /// <returns>回傳版本號</returns>
        public string ReadSDVersion(string path)
        {
            #region decode clusterlink
            // Same raw FAT walk as SDInitialOK, but it scans the root folder for the version file
            // and returns the text that follows "Revision" in the file's first sector, or "" on
            // any failure.
            long AddrRoot, AddrCluster_VERSION;
            byte[] clusterBuf;
            long clusterSize;
            SafeFileHandle handleValue = null;
            FileStream sdcard = null;
            try
            {

                //--- Get the cluster size ---
                long SectorsPerCluster, BytesPerSector, NumberOfFreeClusters, TotalNumberOfClusters;
                GetDiskFreeSpace(path, out SectorsPerCluster, out BytesPerSector, out NumberOfFreeClusters, out TotalNumberOfClusters);
                clusterSize = SectorsPerCluster * BytesPerSector;
                //--- Get the address of the cluster link tabel ---
                handleValue = CreateFile(@"\\.\" + path.Substring(0, 2), EFileAccess.GenericRead, EFileShare.Read | EFileShare.Write, IntPtr.Zero, ECreationDisposition.OpenExisting, EFileAttributes.NoBuffering | EFileAttributes.RandomAccess, IntPtr.Zero);
                if (handleValue.IsInvalid)
                {
                    throw new IOException("Unable to access drive. Win32 Error Code " + Marshal.GetLastWin32Error());
                }
                sdcard = new System.IO.FileStream(handleValue, System.IO.FileAccess.Read);
                sdcard.Seek(0, System.IO.SeekOrigin.Begin);
                clusterBuf = new byte[512];
                sdcard.Read(clusterBuf, 0, 512);

                // Same root-folder address as in SDInitialOK: (bytes 14 to 15 plus twice bytes 36
                // to 39) multiplied by 512.
                AddrRoot = (clusterBuf[11 + 4] * 256 + clusterBuf[10 + 4] + (clusterBuf[35 + 4] * 256 * 256 * 256 + clusterBuf[34 + 4] * 256 * 256 + clusterBuf[33 + 4] * 256 + clusterBuf[32 + 4]) * 2) * 512;

                sdcard.Seek(AddrRoot, System.IO.SeekOrigin.Begin);
                int i, j;
                int k, m;
                bool found = false;

                //--- Search ts_version.inc in root folder ---
                string version="";
                // Each Read moves the stream position forward, so successive passes scan
                // consecutive sectors, up to 1000 sectors (512,000 bytes) from the root folder's
                // start.
                for (k = 0; k < 1000 && !found; k++)
                {
                    clusterBuf = new byte[512];
                    sdcard.Read(clusterBuf, 0, 512);
                    for (i = 0; i < 512 && !found; i = i + 32)
                    {
                        // Compares the first six bytes of each 32-byte entry with the start of the
                        // file name given in the comment above.
                        if (clusterBuf[i] == 0x54 && clusterBuf[i + 1] == 0x53 && clusterBuf[i + 2] == 0x5F && clusterBuf[i + 3] == 0x56 && clusterBuf[i + 4] == 0x45 && clusterBuf[i + 5] == 0x52)
                        {
                            AddrCluster_VERSION = (clusterBuf[i + 17 + 4] * 256 * 256 * 256 + clusterBuf[i + 16 + 4] * 256 * 256 + clusterBuf[i + 23 + 4] * 256 + clusterBuf[i + 22 + 4]);
                            // Moves to the first sector of the file's first cluster with the same
                            // cluster-2 base as in SDInitialOK, so only the first 512 bytes of the
                            // file are searched.
                            sdcard.Seek(AddrRoot + (AddrCluster_VERSION - 2) * clusterSize, System.IO.SeekOrigin.Begin);
                            clusterBuf = new byte[512];
                            sdcard.Read(clusterBuf, 0, 512);
                            //--- Search "Revision" in ts_version.inc ---
                            for (j = 0; j < 512 && !found; j++)
                            {
                                if (clusterBuf[j] == 0x52 && clusterBuf[j + 1] == 0x65 && clusterBuf[j + 2] == 0x76 && clusterBuf[j + 3] == 0x69 && clusterBuf[j + 4] == 0x73 && clusterBuf[j + 5] == 0x69 && clusterBuf[j + 6] == 0x6F && clusterBuf[j + 7] == 0x6E)
                                {
                                    // Copies bytes starting 11 past the start of "Revision" until
                                    // a zero byte or the end of the sector; the j + m + 11 < 512
                                    // test is what ends the loop at the sector's end.
                                    for (m = 0; m < j + 512; m++)
                                    {
                                        if (j + m + 11 < 512 && clusterBuf[j + m + 11] != 0x00)
                                        {
                                            try
                                            {
                                                version += Convert.ToChar(clusterBuf[j + m + 11]).ToString();
                                            }
                                            catch (Exception)
                                            {
                                                version =  "";
                                                found = true;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // Drops the last collected character: if the bytes
                                            // read "abcd" before a zero, the version is "abc"; if
                                            // none were collected, Substring(0, -1) throws and the
                                            // outer catch returns "".
                                            version =  version.Substring(0, version.Length - 1);
                                            found = true;
                                            break;
                                        }                                      
                                    }
                                }
                            }
                        }
                    }
                }
                try
                {
                    sdcard.Close();
                }
                catch
                {

                }
                try
                {
                    handleValue.Close();
                }
                catch
                {

                }
                // If the file or the label was never found, the partial text is discarded.
                if (!found)
                    version = "";
                return version;
            }
            catch (Exception)
            {
                if (sdcard != null)
                    sdcard.Close();
                if (handleValue != null)
                    handleValue.Close();
                // The checkHW worker treats "" as "not readable yet" and tries again on its next
                // pass.
                return "";
            }
            #endregion
        }

        /// <summary>
        /// Same raw FAT walk as ReadSDVersion, but it looks for the hardware.info entry and returns
        /// six characters that follow its "Wifi Module" label.
        /// </summary>
        public string ReadWiFiModule(string path)
        {
            #region decode clusterlink
            long AddrRoot, AddrCluster_INFO;
            byte[] clusterBuf;
            long clusterSize;
            SafeFileHandle handleValue = null;
            FileStream sdcard = null;
            try
            {

                //--- Get the cluster size ---
                long SectorsPerCluster, BytesPerSector, NumberOfFreeClusters, TotalNumberOfClusters;
                GetDiskFreeSpace(path, out SectorsPerCluster, out BytesPerSector, out NumberOfFreeClusters, out TotalNumberOfClusters);
                clusterSize = SectorsPerCluster * BytesPerSector;
                //--- Get the address of the cluster link tabel ---
                handleValue = CreateFile(@"\\.\" + path.Substring(0, 2), EFileAccess.GenericRead, EFileShare.Read | EFileShare.Write, IntPtr.Zero, ECreationDisposition.OpenExisting, EFileAttributes.NoBuffering | EFileAttributes.RandomAccess, IntPtr.Zero);
                if (handleValue.IsInvalid)
                {
                    throw new IOException("Unable to access drive. Win32 Error Code " + Marshal.GetLastWin32Error());
                }
                sdcard = new System.IO.FileStream(handleValue, System.IO.FileAccess.Read);
                sdcard.Seek(0, System.IO.SeekOrigin.Begin);
                clusterBuf = new byte[512];
                sdcard.Read(clusterBuf, 0, 512);

                AddrRoot = (clusterBuf[11 + 4] * 256 + clusterBuf[10 + 4] + (clusterBuf[35 + 4] * 256 * 256 * 256 + clusterBuf[34 + 4] * 256 * 256 + clusterBuf[33 + 4] * 256 + clusterBuf[32 + 4]) * 2) * 512;

                sdcard.Seek(AddrRoot, System.IO.SeekOrigin.Begin);
                int i, j;
                int k, m;
                bool found = false;

                //--- Search hardware.info in root folder ---
                string module = "";
                for (k = 0; k < 1000 && !found; k++)
                {
                    clusterBuf = new byte[512];
                    sdcard.Read(clusterBuf, 0, 512);
                    for (i = 0; i < 512 && !found; i = i + 32)
                    {
                        // Compares the first six bytes of each 32-byte entry with the start of the
                        // file name given in the comment above.
                        if (clusterBuf[i] == 0x48 && clusterBuf[i + 1] == 0x41 && clusterBuf[i + 2] == 0x52 && clusterBuf[i + 3] == 0x44 && clusterBuf[i + 4] == 0x57 && clusterBuf[i + 5] == 0x41)
                        {
                            AddrCluster_INFO = (clusterBuf[i + 17 + 4] * 256 * 256 * 256 + clusterBuf[i + 16 + 4] * 256 * 256 + clusterBuf[i + 23 + 4] * 256 + clusterBuf[i + 22 + 4]);
                            sdcard.Seek(AddrRoot + (AddrCluster_INFO - 2) * clusterSize, System.IO.SeekOrigin.Begin);
                            clusterBuf = new byte[512];
                            sdcard.Read(clusterBuf, 0, 512);
                            //--- Search "Wifi Module" in hardware.info ---
                            for (j = 0; j < 512 && !found; j++)
                            {
                                // Matches the eleven-byte label named in the comment above,
                                // anywhere in the file's first sector.
                                if (clusterBuf[j] == 0x57 && clusterBuf[j + 1] == 0x69 && clusterBuf[j + 2] == 0x66 && clusterBuf[j + 3] == 0x69 && clusterBuf[j + 4] == 0x20 && clusterBuf[j + 5] == 0x4D && clusterBuf[j + 6] == 0x6F && clusterBuf[j + 7] == 0x64 && clusterBuf[j + 8] == 0x75 && clusterBuf[j + 9] == 0x6C && clusterBuf[j + 10] == 0x65)
                                {
                                    // Takes six bytes starting at j + 14, three bytes past the end
                                    // of the label; the download worker compares the result with
                                    // "ar6003" without regard to case.
                                    for (m = 0; m < 6; m++)
                                    {

                                        try
                                        {
                                            module += Convert.ToChar(clusterBuf[j + 14 + m]).ToString();
                                        }
                                        catch (Exception)
                                        {
                                            module = "";
                                            break;
                                        }
                                    }
                                    // found is set even if the copy broke off, so the search stops
                                    // at the first label.
                                    found = true;
                                }
                            }
                        }
                    }
                }
                try
                {
                    sdcard.Close();
                }
                catch
                {

                }
                try
                {
                    handleValue.Close();
                }
                catch
                {

                }
                if (!found)
                    module = "";
                return module;
            }
            catch (Exception)
            {
                if (sdcard != null)
                    sdcard.Close();
                if (handleValue != null)
                    handleValue.Close();
                // Any failure gives "", which selects the AR6005 files unless the card's version
                // says otherwise.
                return "";
            }
            #endregion
        }


        /// <summary>
        /// 定時更新Timer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Copies the shared fields into the labels on the UI thread; the worker chain disables
            // this timer while it runs so the labels it sets are not overwritten.
            if (isNetworkOK == true)
            {
                NetStatusLabel.Text = "Connected";
            }
            else
            {
                NetStatusLabel.Text = "Not Connected";
            }
            // A card is shown only when it is in a present state, has a path and a nonzero size,
            // and is not still in waitInitial.
            if ((SD_Card.state > PlugOut) && (SD_Card.drivePath != "") && (SD_Card.totalSize != 0) && SD_Card.state != waitInitial)
            {
                // For example "15GB Wi-Fi SD ( E: )".
                DevInfoLabel.Text = SD_Card.totalSize + "GB Wi-Fi SD ( " + SD_Card.drivePath.Substring(0, 2) + " )";
                SDVerLabel.Text = SDFirmwareVersion;
                pictureBox2.Image = FirmwareUpdateTool_OnePort.Properties.Resources.FirmwareUpdateTool_wifisd01;
            }
            else if (SD_Card.state == waitInitial)
            {
                DevInfoLabel.Text = "Confirming...";
                SDVerLabel.Text = "";
                pictureBox2.Image = FirmwareUpdateTool_OnePort.Properties.Resources.FirmwareUpdateTool_wifisd03;
                processLabel.Text = "";
            }
            else
            {
                DevInfoLabel.Text = "No Device";
                SDVerLabel.Text = "";
                pictureBox2.Image = FirmwareUpdateTool_OnePort.Properties.Resources.FirmwareUpdateTool_wifisd03;
                processLabel.Text = "";
            }
            // These stay blank while the server has not been read, because the fields are still
            // null.
            ServerVerLabel.Text = ServerFirmwareVersion;
            releaseDateLabel.Text = releaseDate;
        }

        /// <summary>
        /// DoWork event of mainBackgroundWorker
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mainBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Sets toolType and SD_Card.DeviceID for the card now in drivePath.
            ReadDeviceID();

            timer = 0;
            // Up to 201 passes of about one second each plus a raw version read, reporting the
            // pass count as progress.
            while (timer <= timeforUpdate)
            {
                // Returning here leaves the state unchanged, so the completion handler only resets
                // the bar and re-enables the button.
                if (SD_Card.drivePath == "")
                {
                    MessageBox.Show("Process aborted abnormally\nPlease re-plug Wi-Fi SD and update again", "Error Message",
                       MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button3, MessageBoxOptions.DefaultDesktopOnly);
                       return;
                 }
                mainBackgroundWorker.ReportProgress(timer);
                System.Threading.Thread.Sleep(1000);
                timer++;
                SD_Card.state = TestStart;
                SDFirmwareVersion = ReadSDVersion(SD_Card.drivePath);
                // Case-insensitive, so "V2.0.3" matches "v2.0.3"; a match jumps the bar to the end
                // and stops polling.
                if (SDFirmwareVersion.ToLower() == ServerFirmwareVersion.ToLower())
                {
                    mainBackgroundWorker.ReportProgress(timeforUpdate);
                    System.Threading.Thread.Sleep(500);
                    break;
                }
            }

            if (SD_Card.state != UpdateFail)
            {
                timer = 0;
                // checkState makes the progress handler show step 6 of 6.
                SD_Card.state = checkState;
                // 41 passes of one second, each reported as timer * 200 / 40 = timer * 5, so the
                // bar runs from 0 to 200.
                while (timer <= timeforUpdate / 5)
                {
                    if (SD_Card.drivePath == "")
                    {
                        MessageBox.Show("Process aborted abnormally\nPlease re-plug Wi-Fi SD and update again", "Error Message",
                       MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button3, MessageBoxOptions.DefaultDesktopOnly);
                        return;
                    }
                    mainBackgroundWorker.ReportProgress(timer * timeforUpdate / 40);
                    System.Threading.Thread.Sleep(1000);
                    timer++;
                }
                // Decides with the version last read in the first loop; the card is not read again
                // during the check phase.
                if (SDFirmwareVersion.ToLower() == ServerFirmwareVersion.ToLower())
                {
                    // The state is set before the report so the progress handler shows the pass
                    // text in green.
                    SD_Card.state = UpdatePass;
                    mainBackgroundWorker.ReportProgress(timeforUpdate);
                    MessageBox.Show("Firmware update successful. Please remove Wi-Fi SD", "Message",
                       MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button3, MessageBoxOptions.DefaultDesktopOnly);
                }
                else
                {
                    // A failed update removes the staged update files from the card.
                    SD_Card.state = UpdateFail;
                    deleteFiles();
                }
            }
            
        }

        /// <summary>
        /// ProgressChanged event of mainBackgroundWorker
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mainBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The worker sets the state before reporting, and the state alone decides which text
            // is shown.
            if (SD_Card.state == checkState)
            {
                processLabel.Text = "Check Wi-Fi SD update status (Step: 6/6)";
                processLabel.ForeColor = Color.Black;
            }
            else if (SD_Card.state == UpdatePass)
            {
                processLabel.Text = "Firmware Update Pass";
                processLabel.ForeColor = Color.Green;
                // Centers the label on x = 400 directly above the progress bar once its new text
                // has resized it.
                processLabel.Location = new Point(400 - processLabel.Width / 2, progressBar1.Location.Y - processLabel.Height);
                progressBar1.Value = timeforUpdate;
            }
            else
            {
                // Progress is on the 0 to 200 scale, so a report of 50 shows 25%.
                processLabel.Text = "Firmware Update: " + e.ProgressPercentage / 2 + "%, do not remove Wi-Fi SD or close program (Step: 5/6)";
                // Alternates between black and light gray on each report, making the text blink
                // once per second.
                if (processLabel.ForeColor == Color.Black)
                {
                    processLabel.ForeColor = Color.LightGray;
                }
                else
                {
                    processLabel.ForeColor = Color.Black;
                }
            }

            progressBar1.Value = e.ProgressPercentage;

            // Re-centers after every text change, since the AutoSize label changes width with its
            // text.
            processLabel.Location = new Point(400 - processLabel.Width / 2, progressBar1.Location.Y - processLabel.Height);
        }

        /// <summary>
        /// RunWorkerCompleted event of mainBackgroundWorker
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mainBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (SD_Card.state == UpdatePass)
            {
                // With the state at UpdatePass, Form1_FormClosing does not prompt, so the window
                // closes at once.
                this.Close();
            }
            else if (SD_Card.state == UpdateFail)
            {
                timer = 0;
                processLabel.Text = "Firmware Update Fail";
                processLabel.ForeColor = Color.Red;
                processLabel.Location = new Point(400 - processLabel.Width / 2, progressBar1.Location.Y - processLabel.Height);
            }
            // Every outcome, including an abort, returns the bar to zero and restores the Start
            // button and the timer.
            progressBar1.Value = 0;
            timer1.Enabled = true;
            StartButton.Enabled = true;
        }

        /// <summary>
        /// 刪除更新用的檔案
        /// </summary>
        public void deleteFiles()
        {
            // Removes the four downloaded files and both autorun scripts from the tracked card,
            // each only if it exists.
            if (System.IO.File.Exists(SD_Card.drivePath + "\\image3"))
            {
                System.IO.File.Delete(SD_Card.drivePath + "\\image3");
            }
            if (System.IO.File.Exists(SD_Card.drivePath + "\\initramfs3.gz"))
            {
                System.IO.File.Delete(SD_Card.drivePath + "\\initramfs3.gz");
            }
            if (System.IO.File.Exists(SD_Card.drivePath + "\\mtd_jffs2.bin"))
            {
                System.IO.File.Delete(SD_Card.drivePath + "\\mtd_jffs2.bin");
            }
            if (System.IO.File.Exists(SD_Card.drivePath + "\\program.bin"))
            {
                System.IO.File.Delete(SD_Card.drivePath + "\\program.bin");
            }
            if (System.IO.File.Exists(SD_Card.drivePath + "\\autorun.sh"))
            {
                System.IO.File.Delete(SD_Card.drivePath + "\\autorun.sh");
            }
            if (System.IO.File.Exists(SD_Card.drivePath + "\\autorun_fu.sh"))
            {
                System.IO.File.Delete(SD_Card.drivePath + "\\autorun_fu.sh");
            }
        }

        /// <summary>
        /// UI 設計
        /// </summary>
        public void InitialUI()
        {
            //--- Set UI size ---
            progressBar1.Size = new Size(700, 20);
            // The progress bar is now 700 wide, so the line below places it at x = 400 - 350 = 50.
            StartButton.Size = new Size(179, 28);

            //--- Label ---
            label1.Location = new Point(114, 225);
            label4.Location = new Point(114, 255);
            label5.Location = new Point(114, 285);
            label2.Location = new Point(114, 315);
            //--- logo ---
            LogoPictureBox.Location = new Point(0, 0);

            //--- Wi-Fi image ---
            pictureBox2.Location = new Point(440, 120);

            //--- Button and so on ---
            progressBar1.Location = new Point(400 - progressBar1.Width / 2, LogoPictureBox.Location.Y + 420);
            // With the bar at y 420 and 20 high, (533 - 440) / 2 = 46, plus 28 / 2 = 14 gives 60,
            // so the button's y is 533 - 60 - 5 = 468.
            StartButton.Location = new Point(400 - StartButton.Width / 2, formHeight - ((formHeight - (progressBar1.Location.Y + progressBar1.Height)) / 2 + StartButton.Height / 2) - 5);
            // processLabel starts empty, so it is placed at x 400 and later re-centered whenever
            // its text changes.
            processLabel.Location = new Point(400 - processLabel.Width / 2, progressBar1.Location.Y - processLabel.Height);

            //--- Wi-Fi SD Information ---
            DevInfoLabel.Location = new Point(label1.Location.X + label1.Width + 10, label1.Location.Y);
            // Each value label sits 10 pixels right of its caption, which needs the captions'
            // AutoSize widths set by the designer.
            NetStatusLabel.Location = new Point(label2.Location.X + label2.Width + 10, label2.Location.Y);
            SDVerLabel.Location = new Point(label3.Location.X + label3.Width + 10, label3.Location.Y);
            ServerVerLabel.Location = new Point(label4.Location.X + label4.Width + 10, label4.Location.Y);
            releaseDateLabel.Location = new Point(label5.Location.X + label5.Width + 10, label5.Location.Y);
        }

        #region backgroundworker
        private void downloadFileBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The target drive is captured once, so the downloads go to the path that was current
            // when the worker started.
            string drive = SD_Card.drivePath;
            int t = 0;
            // Waits 30 seconds for the card after the hardware check, reporting t * 200 / 30, so t
            // = 15 shows 100 and t = 30 shows the full bar.
            while (t < 30)
            {
                System.Threading.Thread.Sleep(1000);
                t++;
                downloadFileBackgroundWorker.ReportProgress(t * timeforUpdate / 30);
                if (SD_Card.drivePath == "")
                {
                    MessageBox.Show("Process aborted abnormally\nPlease re-plug Wi-Fi SD and update again", "Error Message",
                       MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button3, MessageBoxOptions.DefaultDesktopOnly);
                    isDownloadFinish = false;
                    return;
                }
                else if (t >= 30)
                {
                    break;
                }
            }
            // A zero report with isRePlug false makes the handler show the step 2 downloading
            // text.
            downloadFileBackgroundWorker.ReportProgress(0);
            try
            {
                using (WebClient Client = new WebClient())
                {
                    if (SDFirmwareVersion != "")
                    {
                        // Old update files are cleared first only when the card's version is
                        // known.
                        deleteFiles();
                        // Reads the digit at index 1: "v1.8.5" gives 1 and selects AR6003,
                        // "v1.9.1" is excluded and selects AR6005, "v2.0.3" gives 2 and selects
                        // AR6005, and a module of "ar6003" always selects AR6003.
                        if ((Convert.ToInt32(SDFirmwareVersion.Substring(1, 1)) < 2 &&
                                SDFirmwareVersion.ToLower() != "v1.9.1") ||
                                wifiModule.ToLower() == "ar6003")
                        {
                            Client.DownloadFile(ConfigurationManager.AppSettings["UpdateServer"] + "/Firmware/WiFiSDUpdateTool/AR6003/image3.bin",
                                               drive + "image3");
                            // The four downloads advance the bar to 82, 164, 196 and then 200 out
                            // of 200.
                            downloadFileBackgroundWorker.ReportProgress(82);
                            Client.DownloadFile(ConfigurationManager.AppSettings["UpdateServer"] + "/Firmware/WiFiSDUpdateTool/AR6003/initramfs3.gz",
                                                drive + "initramfs3.gz");
                            downloadFileBackgroundWorker.ReportProgress(164);
                            Client.DownloadFile(ConfigurationManager.AppSettings["UpdateServer"] + "/Firmware/WiFiSDUpdateTool/AR6003/mtd_jffs2.bin",
                                                drive + "mtd_jffs2.bin");
                            downloadFileBackgroundWorker.ReportProgress(196);
                            Client.DownloadFile(ConfigurationManager.AppSettings["UpdateServer"] + "/Firmware/WiFiSDUpdateTool/AR6003/program.bin",
                                                drive + "program.bin");
                            downloadFileBackgroundWorker.ReportProgress(timeforUpdate);
                        }
                        else
                        {

                            
                            Client.DownloadFile(ConfigurationManager.AppSettings["UpdateServer"] + "/Firmware/WiFiSDUpdateTool/AR6005/image3.bin",
                                               drive + "image3");
                            downloadFileBackgroundWorker.ReportProgress(82);
                            Client.DownloadFile(ConfigurationManager.AppSettings["UpdateServer"] + "/Firmware/WiFiSDUpdateTool/AR6005/initramfs3.gz",
                                                drive + "initramfs3.gz");
                            downloadFileBackgroundWorker.ReportProgress(164);
                            Client.DownloadFile(ConfigurationManager.AppSettings["UpdateServer"] + "/Firmware/WiFiSDUpdateTool/AR6005/mtd_jffs2.bin",
                                                drive + "mtd_jffs2.bin");
                            downloadFileBackgroundWorker.ReportProgress(196);
                            Client.DownloadFile(ConfigurationManager.AppSettings["UpdateServer"] + "/Firmware/WiFiSDUpdateTool/AR6005/program.bin",
                                                drive + "program.bin");
                            downloadFileBackgroundWorker.ReportProgress(timeforUpdate);
                        }
                    }
                    else
                    {

                        // An unknown card version goes straight to the AR6005 set without clearing
                        // old files.
                        Client.DownloadFile(ConfigurationManager.AppSettings["UpdateServer"] + "/Firmware/WiFiSDUpdateTool/AR6005/image3.bin",
                                               drive + "image3");
                        downloadFileBackgroundWorker.ReportProgress(82);
                        Client.DownloadFile(ConfigurationManager.AppSettings["UpdateServer"] + "/Firmware/WiFiSDUpdateTool/AR6005/initramfs3.gz",
                                            drive + "initramfs3.gz");
                        downloadFileBackgroundWorker.ReportProgress(164);
                        Client.DownloadFile(ConfigurationManager.AppSettings["UpdateServer"] + "/Firmware/WiFiSDUpdateTool/AR6005/mtd_jffs2.bin",
                                            drive + "mtd_jffs2.bin");
                        downloadFileBackgroundWorker.ReportProgress(196);
                        Client.DownloadFile(ConfigurationManager.AppSettings["UpdateServer"] + "/Firmware/WiFiSDUpdateTool/AR6005/program.bin",
                                            drive + "program.bin");
                        downloadFileBackgroundWorker.ReportProgress(timeforUpdate);
                    }
                    // Set before the script copy; if the copy throws, the catch sets it back to
                    // false.
                    isDownloadFinish = true;
                    if (System.IO.File.Exists(SD_Card.drivePath + "\\autorun_fu.sh"))
                    {
                        System.IO.File.Delete(SD_Card.drivePath + "\\autorun_fu.sh");
                    }
                    // The source is a relative path, resolved against the process's current
                    // directory, and drivePath already ends with a separator.
                    System.IO.File.Copy(@"autorun_fu.sh", SD_Card.drivePath + @"autorun_fu.sh");
                    // isRePlug must be true before the report so the handler shows the remove
                    // prompt, and it stops disk events from clearing drivePath while the card is
                    // out.
                    isRePlug = true;
                    downloadFileBackgroundWorker.ReportProgress(0); //step 3/6
                    // Spins until the card is gone, then reports again so the handler shows the
                    // insert prompt.
                    do { }
                    while (CheckSDResume());
                    downloadFileBackgroundWorker.ReportProgress(0); //step 4/6
                    // Spins until the same drive name is present and ready again, so the card has
                    // to come back under its old drive letter.
                    do { }
                    while (!CheckSDResume());
                    isRePlug = false;
                }
            }
            catch (Exception E)
            {
                // Any failure, such as a web error or a non-digit in the version, shows the
                // message and leaves isDownloadFinish false.
                MessageBox.Show("Download failed: "+E.Message, "Message",
                       MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3, MessageBoxOptions.DefaultDesktopOnly);
                isDownloadFinish = false;
            }
        }

        private void downloadFileBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A zero report is a signal, not progress: the text is chosen from isRePlug and the
            // card's presence when the UI handles it, so one report can show either prompt
            // depending on timing.
            if (e.ProgressPercentage == 0)
            {
                if (isRePlug)
                {
                    if (CheckSDResume())
                    {
                        processLabel.Text = "Please remove Wi-Fi SD (Step: 3/6)";
                        processLabel.ForeColor = Color.Blue;
                        processLabel.Location = new Point(400 - processLabel.Width / 2, progressBar1.Location.Y - processLabel.Height);
                        // Brings the window to the front so the user sees the remove or insert
                        // prompt.
                        TopLevel = true;
                        TopMost = true;
                    }
                    else
                    {
                        processLabel.Text = "Please insert Wi-Fi SD (Step: 4/6)";
                        processLabel.ForeColor = Color.Blue;
                        processLabel.Location = new Point(400 - processLabel.Width / 2, progressBar1.Location.Y - processLabel.Height);
                        TopLevel = true;
                        TopMost = true;
                    }
                }
                else
                {
                    processLabel.Text = "Downloading latest version...(Step: 2/6)";
                    processLabel.Location = new Point(400 - processLabel.Width / 2, progressBar1.Location.Y - processLabel.Height);
                }
                progressBar1.Value = 0;
            }
            else
            {
                progressBar1.Value = e.ProgressPercentage;
            }
        }

        private void downloadFileBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A successful download starts the main worker, step 5 of the chain.
            if (isDownloadFinish)
            {
                mainBackgroundWorker.RunWorkerAsync();
            }
            else
            {
                // On failure the staged files are removed, the UI is reset, and isNetworkOK is
                // cleared so the next click pings again.
                processLabel.Text = "Download files fail";
                processLabel.ForeColor = Color.Red;
                processLabel.Location = new Point(400 - processLabel.Width / 2, progressBar1.Location.Y - processLabel.Height);
                pictureBox2.Image = FirmwareUpdateTool_OnePort.Properties.Resources.FirmwareUpdateTool_wifisd01;
                deleteFiles();
                timer1.Enabled = true;
                StartButton.Enabled = true;
                isNetworkOK = false;
                progressBar1.Value = 0;
            }
        }

        private void StartButton_Click(object sender, EventArgs e)
        {
            processLabel.Text = "";
            progressBar1.Value = 0;
            // Pings again only if the last check failed.
            if (!isNetworkOK)
            {
                isNetworkOK = CheckInternet();
            }
            if (isNetworkOK && SD_Card.drivePath != "")
            {
                NetStatusLabel.Text = "Connected";
                ServerVerLabel.Text = ServerFirmwareVersion;
                releaseDateLabel.Text = releaseDate;
                // An exact, case-sensitive comparison; because SDFirmwareVersion is cleared on
                // each insertion, it can match only after a hardware check has read this card.
                if (SDFirmwareVersion == ServerFirmwareVersion)
                {
                    MessageBox.Show("You have the latest version.");
                    return;
                }
                else if (SD_Card.freeSpace < 6508544)      //Check if the free space is at least 6356 KB
                {
                    MessageBox.Show("Not enough available disk space to update firmware", "Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button3, MessageBoxOptions.DefaultDesktopOnly);
                    return;
                }
                else if (!File.Exists("autorun.sh") || !File.Exists("autorun_fu.sh"))
                {
                    // Both scripts are looked up relative to the current directory.
                    MessageBox.Show("Cant't find File autorun.sh or autorun_fu.sh, Please download the tool again.", "Message",
                       MessageBoxButtons.OK, MessageBoxIcon.Warning,
                       MessageBoxDefaultButton.Button3, MessageBoxOptions.DefaultDesktopOnly);
                    return;
                }
                else
                {
                    timer = 0;
                    // The IsBusy check keeps a second click from starting the chain twice.
                    if (!checkHWBackgroundWorker.IsBusy)
                    {
                        StartButton.Enabled = false;
                        timer1.Enabled = false;
                        pictureBox2.Image = FirmwareUpdateTool_OnePort.Properties.Resources.FirmwareUpdateTool_wifisd02;
                        // Starts the chain: checkHW, then download, then main.
                        checkHWBackgroundWorker.RunWorkerAsync();
                    }
                }

            }
            else if (!isNetworkOK)
            {
                // Reached when the network check failed, whether or not a card is present.
                MessageBox.Show("Cannot find live update information. Reason: Network connection fail!", "Message",
                               MessageBoxButtons.OK, MessageBoxIcon.Warning,
                               MessageBoxDefaultButton.Button3, MessageBoxOptions.DefaultDesktopOnly);
            }
            else if (SD_Card.drivePath == "")
            {
                MessageBox.Show("Please insert Galvonia Wi-Fi SD", "Message",
                               MessageBoxButtons.OK, MessageBoxIcon.Warning,
                               MessageBoxDefaultButton.Button3, MessageBoxOptions.DefaultDesktopOnly);
            }
        }

        /// <summary>
        /// 在網路上讀取最新韌體的版本號
        /// </summary>
        public void readServerFirmwareVersion()
        {
            // Reads the version list from the configured update server as a stream of XML nodes.
            XmlTextReader xtr = new XmlTextReader(ConfigurationManager.AppSettings["UpdateServer"] + "/files/software/ini.xml");
            // DTDs are skipped rather than processed.
            xtr.DtdProcessing = DtdProcessing.Ignore;
            while (xtr.Read())
            {
                if (xtr.NodeType == XmlNodeType.Element)
                {
                    if (xtr.Name == "software")
                    {
                        // Moves to the element's first child, whose Value is the text compared
                        // below.
                        xtr.Read();
                        if (xtr.Value == "WiFiSDFWUpdateTest")
                        {
                            // Inside the matching block, version2 is taken when seen, and reading
                            // stops at date2, so a version2 placed after date2 would not be read.
                            while (xtr.Read())
                            {
                                if (xtr.NodeType == XmlNodeType.Element)
                                {
                                    if (xtr.Name == "version2")
                                    {
                                        xtr.Read();
                                        ServerFirmwareVersion = xtr.Value;
                                    }
                                    else if (xtr.Name == "date2")
                                    {
                                        xtr.Read();
                                        releaseDate = xtr.Value;
                                        break;
                                    }
                                }
                            }
                            // Only the first software block with the matching name is used.
                            break;
                        }
                    }
                }
            }
            xtr.Close();
        }



        /// <summary>
        /// Wi-Fi SD Firmware update tool close
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the WMI watcher so no more disk events arrive after the form is gone.
            w.Stop();
        }
        /// <summary>
        /// Wi-Fi SD Firmware update tool about to close
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks only while the download or main worker is running and no result has been
            // reached; Cancel keeps the window open.
            if ((SD_Card.state != UpdatePass) && (SD_Card.state != UpdateFail))
            {
                if (downloadFileBackgroundWorker.IsBusy || mainBackgroundWorker.IsBusy)
                {
                    if (MessageBox.Show("If press OK, Wi-Fi SD firmware will update fail", "Warning Message", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                        e.Cancel = true;
                }
            }
        }

        private void checkHWBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Captured so the script copy goes to the card tracked when the check began.
            string drive = SD_Card.drivePath;
            if (System.IO.File.Exists(SD_Card.drivePath + "\\autorun.sh"))
            {
                System.IO.File.Delete(SD_Card.drivePath + "\\autorun.sh");
            }
            // Copies the tool's autorun.sh onto the card, overwriting any existing copy.
            System.IO.File.Copy(Application.StartupPath + "\\autorun.sh", drive + @"autorun.sh", true);
            // Set before the first report so the handler shows the remove prompt and disk events
            // leave drivePath alone while the card is out.
            isRePlug = true;
            checkHWBackgroundWorker.ReportProgress(0);
            do { }
            while (CheckSDResume());
            checkHWBackgroundWorker.ReportProgress(0);
            // The card must return under the same drive name, or this loop keeps spinning.
            do { }
            while (!CheckSDResume());
            isRePlug = false;
            // With isRePlug false, this zero report shows "Check device information".
            checkHWBackgroundWorker.ReportProgress(0);
            timer = 0;
            // Up to 30 passes of one second; each pass reads both the module and the version.
            while (timer < 30)
            {
                if (SD_Card.drivePath == "")
                {
                    MessageBox.Show("Process aborted abnormally\nPlease re-plug Wi-Fi SD and update again", "Error Message",
                       MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button3, MessageBoxOptions.DefaultDesktopOnly);
                    // e.Cancel makes RunWorkerCompleted see Cancelled, which resets the UI instead
                    // of starting the download.
                    e.Cancel = true;
                    return;
                }
                System.Threading.Thread.Sleep(1000);
                timer++;
                // Reports timer * 200 / 30, so pass 15 shows 100 out of 200.
                checkHWBackgroundWorker.ReportProgress(timer * timeforUpdate / 30);
                wifiModule = ReadWiFiModule(SD_Card.drivePath);
                SDFirmwareVersion = ReadSDVersion(SD_Card.drivePath);
                // The loop ends once a version is read; the module may still be "" at that point.
                if (SDFirmwareVersion != "")
                {
                    break;
                }
            }
            // A second re-plug follows the read, with the same prompts as the first.
            isRePlug = true;
            checkHWBackgroundWorker.ReportProgress(0);
            do { }
            while (CheckSDResume());
            checkHWBackgroundWorker.ReportProgress(0);
            do { }
            while (!CheckSDResume());
            isRePlug = false;
            // The helper files are removed from the card after the second re-plug; the names are
            // appended straight onto drivePath, which ends with a separator.
            System.IO.File.Delete(SD_Card.drivePath + "autorun.sh");
            System.IO.File.Delete(SD_Card.drivePath + "ts_version.inc");
            System.IO.File.Delete(SD_Card.drivePath + "hardware.info");
        }

        private void checkHWBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Zero reports signal a prompt change in the same way as in the download worker's
            // handler; other values move the bar.
            if (e.ProgressPercentage == 0)
            {
                if (isRePlug)
                {
                    if (CheckSDResume())
                    {
                        processLabel.Text = "Please remove Wi-Fi SD";
                        // Clears the bar when asking for removal, so the check's progress starts
                        // from zero after reinsertion.
                        progressBar1.Value = 0;
                        processLabel.ForeColor = Color.Blue;
                        processLabel.Location = new Point(400 - processLabel.Width / 2, progressBar1.Location.Y - processLabel.Height);
                        TopLevel = true;
                        TopMost = true;
                    }
                    else
                    {
                        processLabel.Text = "Please insert Wi-Fi SD";
                        processLabel.ForeColor = Color.Blue;
                        processLabel.Location = new Point(400 - processLabel.Width / 2, progressBar1.Location.Y - processLabel.Height);
                        TopLevel = true;
                        TopMost = true;
                    }
                }
                else
                {
                    processLabel.Text = "Check device information";
                    processLabel.ForeColor = Color.Blue;
                    processLabel.Location = new Point(400 - processLabel.Width / 2, progressBar1.Location.Y - processLabel.Height);
                }
            }
            else
            {
                progressBar1.Value = e.ProgressPercentage;
            }
        }

        private void checkHWBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An aborted check restores the Start button and the timer without starting the
            // download.
            if (e.Cancelled)
            {
                progressBar1.Value = 0;
                timer1.Enabled = true;
                StartButton.Enabled = true;
            }
            else if (!downloadFileBackgroundWorker.IsBusy)
            {
                // Keeps the UI locked and shows the step 1 text, because the download worker opens
                // with its 30-second wait.
                StartButton.Enabled = false;
                timer1.Enabled = false;
                processLabel.Text = "Wait 30 seconds for device ready (Step: 1/6)";
                processLabel.ForeColor = Color.Black;
                processLabel.Location = new Point(400 - processLabel.Width / 2, progressBar1.Location.Y - processLabel.Height);
                pictureBox2.Image = FirmwareUpdateTool_OnePort.Properties.Resources.FirmwareUpdateTool_wifisd02;
                this.downloadFileBackgroundWorker.RunWorkerAsync();
            }
        }
        #endregion
        #endregion Events
    }
}
