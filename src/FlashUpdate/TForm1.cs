namespace FlashUpdate
{
	/// <summary>
	/// The wizard's shared state. HerstellerID and DeviceID come from fupdate3.exe.config; ComPort
	/// is the port number that step 1 stores, 0 while none is chosen.
	/// </summary>
	public class TForm1
	{
		public static int ComPort;
		public static int HerstellerID = fupdate3.Properties.Settings.Default.HerstellerID;
		public static int DeviceID = fupdate3.Properties.Settings.Default.DeviceID;
	}
}
