using System;
using System.Windows.Forms;

namespace FlashUpdate
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new TForm2());
		}
	}
}
