/*
 * Uses a lock file to keep a second launcher from running, shows a registration window when
 * neither marker file exists under local app data, and starts briroTor20.exe once registration has
 * left the .dat marker or had already been done. On the cancel path and both start paths, the lock
 * file is closed and deleted before returning.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

class Module
{
		[FixedAddressValueType]
		static int j;
		[STAThread]
		static int Main(string[] args)
		{
				//
				//попытка захватить лок-файел
				//
				FileStream lockStream;
				string lockPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),"briroTorLock.bin");
				lockStream = null;
				try {
						// FileShare.None makes a second launcher's open throw IOException for as
						// long as this stream stays open.
						lockStream = new FileStream(lockPath,FileMode.OpenOrCreate,FileAccess.ReadWrite,FileShare.None);
				} catch (IOException) {
						// Another instance holds the lock, so exit quietly.
						return 0;
				}
				//
				//сначала проверякм состояние регистрации и выводим форм регистрации
				//
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				quaneLor.RegWindow regWindow;
				if (!(File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\briroTor\briroTor Tracking Plus\01.dat") | File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\briroTor\briroTor Tracking Plus\01.175"))) {

						regWindow = new quaneLor.RegWindow();
						Application.Run(regWindow);

						// A DgResult still at None is treated as a cancelled registration.
						if (regWindow.DgResult == DialogResult.None) {
								//
								//регистрация отменена
								//
								lockStream.Close();
								File.Delete(lockPath);
								return 0;
						}
						// Only the .dat marker counts as success here; the .175 marker alone falls
						// through.
						if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\briroTor\briroTor Tracking Plus\01.dat")) {
								//
								//регистрация успешна - запускаем briroTor и завершаем работу Launcher
								//
								System.Diagnostics.Process.Start("briroTor20.exe");
								lockStream.Close();
								File.Delete(lockPath);
								return 0;
						}
						return 0;
				}

				//
				//завершаем работу Launcher
				//
				System.Diagnostics.Process.Start("briroTor20.exe");
				lockStream.Close();
				File.Delete(lockPath);
				return 0;
		}
}
