namespace FirmwareUpdateTool_OnePort.Properties
{
    /// <summary>
    /// 強型別資源類別，用於查詢 Resources.resx 內的圖片。
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// 這個類別使用的 ResourceManager。
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("FirmwareUpdateTool_OnePort.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap FirmwareUpdateTool_bg01
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FirmwareUpdateTool_bg01"); }
        }

        internal static System.Drawing.Bitmap FirmwareUpdateTool_bg02
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FirmwareUpdateTool_bg02"); }
        }

        internal static System.Drawing.Bitmap FirmwareUpdateTool_button01
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FirmwareUpdateTool_button01"); }
        }

        internal static System.Drawing.Bitmap FirmwareUpdateTool_wifisd01
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FirmwareUpdateTool_wifisd01"); }
        }

        internal static System.Drawing.Bitmap FirmwareUpdateTool_wifisd02
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FirmwareUpdateTool_wifisd02"); }
        }

        internal static System.Drawing.Bitmap FirmwareUpdateTool_wifisd03
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FirmwareUpdateTool_wifisd03"); }
        }
    }
}
