/*
 * Reports timer events to a logging server as one short TCP message each. Every public method
 * builds a type tag and fields and calls SendLog. SendLog opens a new socket, connects to the
 * address in Opt[26] and port in Opt[27] of TimerRun.opts, sends "type,computer,user,fields..." as
 * UTF-8, and disconnects. Sending is allowed when Opt[25] is on or the loggedIn flag is set; Login
 * sets that flag from its result and Logout clears it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;
using System.Data;

namespace DesktopTimer
{
	class ServerLog
	{
		static bool loggedIn = false;
		public static int portServer = 20;
		public static bool logServer = true;

		#region Computer Name / Current User

		static string GetComputerName()
		{
			return SystemInformation.ComputerName;
		}

		static string CurrentUser()
		{
			return SystemInformation.UserName;
		}

		#endregion

		#region Send Log

		static bool SendLog(string type, string[] info)
		{
			// Convert.ToBoolean accepts both the bool default and the "True"/"False" strings saved
			// later. After a successful Login, sends continue even with Opt[25] off until Logout.
			if (Convert.ToBoolean(TimerRun.opts.Opt[25]) || loggedIn)
			{
				Socket server = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

				try
				{
					string log = type + "," + GetComputerName() + "," + CurrentUser();
					foreach (string line in info)
					{
						// Only the info fields pass through Logging.CsvField; the type, computer
						// name and user name are joined as they are.
						log += "," + Logging.CsvField(line);
					}

					#region Encode to UTF-8, Send to Server

					byte[] data = Encoding.UTF8.GetBytes(log);

					string ip = TimerRun.opts.Opt[26].ToString();
					string[] buffer = ip.Split('.');
					byte[] serverIP = new byte[]{Convert.ToByte(buffer[0]),
												 Convert.ToByte(buffer[1]), 
												 Convert.ToByte(buffer[2]),
												 Convert.ToByte(buffer[3]) };

					// Convert.ToInt32 handles the port whether the slot holds an int or its text.
					server.Connect(new IPAddress(serverIP), Convert.ToInt32(TimerRun.opts.Opt[27]));
					server.Send(data);
					server.Disconnect(false);

					#endregion
				}
				catch (SocketException e)
				{
					Console.WriteLine(e.Message);
					return false;
				}
				catch (FormatException e)
				{
					// an address that is none, as Preferences' Default leaves it (dots alone), fails as an unreachable server does
					Console.WriteLine(e.Message);
					return false;
				}
				finally
				{
					server.Close();
				}

				// Reached only when connect, send and disconnect all completed.
				return true;
			}
			return false;
		}

		#endregion

		public static void CreateTimer(string name, long ticks, string notes)
		{
			string type = "create";
			string[] info = new string[] { name, ticks.ToString(), notes };

			SendLog(type, info);
		}

		public static void StartTimer(string name, long ticks, string notes)
		{
			string type = "start";
			string[] info = new string[] { name, ticks.ToString(), notes };

			SendLog(type, info);
		}

		public static void StopTimer(string name, long ticks, string notes)
		{
			string type = "stop";
			string[] info = new string[] { name, ticks.ToString(), notes};

			SendLog(type, info);
		}

		public static void ResumeTimer(string name, long ticks)
		{
			string type = "resume";
			string[] info = new string[] { name, ticks.ToString() };

			SendLog(type, info);
		}

		public static void RemoveTimer(string name, long ticks, string notes)
		{
			string type = "remove";
			string[] info = new string[] { name, ticks.ToString(), notes};

			SendLog(type, info);
		}

		public static void ResetTimer(string name, long ticks, string notes)
		{
			string type = "reset";
			string[] info = new string[] { name, ticks.ToString(), notes };

			SendLog(type, info);
		}

		public static void IdleTimer(string name, long ticks)
		{
			string type = "idle";
			string[] info = new string[] { name, ticks.ToString() };

			SendLog(type, info);
		}

		public static void IdleDeductTimer(string name, long ticks)
		{
			string type = "deduct";
			string[] info = new string[] { name, ticks.ToString() };

			SendLog(type, info);
		}

		public static bool Login()
		{
			// With no info fields, the message is just "login,computer,user". With Opt[25] off and
			// no earlier login, the gate in SendLog returns false.
			bool success = SendLog("login", new string[]{});
			if (success)
			{
				FormNotifyWindow notify = new FormNotifyWindow("Server Login", "You have loged into the Desktop Timer Server");
				notify.SetDimensions(200, 100);
				notify.Notify();
			}
			loggedIn = success;
			return success;
		}

		public static void Logout()
		{
			// Sent before clearing loggedIn, so the logout message still passes the gate when
			// Opt[25] is off.
			SendLog("logout", new string[]{});
			loggedIn = false;
		}
	}
}
