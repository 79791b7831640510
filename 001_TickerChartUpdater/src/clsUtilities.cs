using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TickerChartUpdater
{
	public class clsUtilities
	{
		// Instance of this class
		private static clsUtilities _Instance;
		// This variable holds the msg of any errors happened during update operation
		private string errorsFile;
		// These variables holds the paths that need to be known during update operation
		public string m_Sys32Path;
		public string m_WinPath;

		/// <summary>
		/// Construct or retieve instance of this class
		/// </summary>
		public static clsUtilities Instance
		{
			get
			{
				if ((_Instance == null))
					_Instance = new clsUtilities();
				return _Instance;
			}
		}
		/// <summary>
		/// Instantiate instance of this class
		/// </summary>
		private clsUtilities() : base()
		{
			this.m_Sys32Path = System.Environment.SystemDirectory;
			this.m_WinPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Windows);
			this.errorsFile = "tickerchartupdater.log";
			if (System.IO.File.Exists(this.errorsFile))
				System.IO.File.Delete(this.errorsFile);
		}
		/// <summary>
		/// This function tries to move the source folder to dest folder for 5 seconds till it succeed
		/// </summary>
		/// <param name="sourceFolder"></param>
		/// <param name="destFolder"></param>
		public static void MoveFolderWithRetry(string sourceFolder, string destFolder)
		{
			int retries = 0;
			do
			{
				try
				{
					System.IO.Directory.Move(sourceFolder, destFolder);
					break;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					retries++;
					if ((retries == 10))
						throw;
					System.Threading.Thread.Sleep(500);
					ProjectData.ClearProjectError();
				}
			} while (true);
		}
		/// <summary>
		/// This function tries to move the source file to dest file for 5 seconds till it succeed
		/// </summary>
		/// <param name="sourceFile"></param>
		/// <param name="destFile"></param>
		public static void MoveFileWithRetry(string sourceFile, string destFile)
		{
			int retries = 0;
			do
			{
				try
				{
					System.IO.File.Move(sourceFile, destFile);
					break;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					retries++;
					if ((retries == 10))
						throw;
					System.Threading.Thread.Sleep(500);
					ProjectData.ClearProjectError();
				}
			} while (true);
		}
		/// <summary>
		/// This function writes info msgs inside the log file
		/// </summary>
		/// <param name="message"></param>
		public void LogInfo(string message)
		{
			System.IO.File.AppendAllText(this.errorsFile, message);
			System.IO.File.AppendAllText(this.errorsFile, "\r\n");
			System.IO.File.AppendAllText(this.errorsFile, "\r\n");
		}
		/// <summary>
		/// This function writes errors msgs inside the log file
		/// </summary>
		/// <param name="ex"></param>
		public void LogErrors(ref Exception ex)
		{
			System.IO.File.AppendAllText(this.errorsFile, ex.Message);
			System.IO.File.AppendAllText(this.errorsFile, "-----------------------------------------------------------------------------------------");
			System.IO.File.AppendAllText(this.errorsFile, "\r\n");
			System.IO.File.AppendAllText(this.errorsFile, "\r\n");
		}
		/// <summary>
		/// This function checks if ticker chart live application is running or not
		/// </summary>
		public bool IsTickerChartLiveRunning()
		{
			try
			{
				bool isSoftwareRunning = false;
				Mutex mtx = new Mutex(true, "TICKERCHART_Live_4_0_0_IS_UNIQUE_SOFTWARE", out isSoftwareRunning);
				mtx.Close();
				return (!isSoftwareRunning);
			}
			catch (Exception ex )
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
			return false;
		}
		/// <summary>
		/// This function validates format of the actions file
		/// </summary>
		/// <param name="fileText"></param>
		/// <returns></returns>
		public string ValidateActionsFile(string fileText)
		{
			Regex fileChecker = new Regex("ACTIONS\\r\\n(.*)END", RegexOptions.Singleline);
			if (fileChecker.IsMatch(fileText))
				return fileText;
			else
				throw new Exception("Invalid Actions File");
		}
		/// <summary>
		/// This function splits the Actions file to a collection of commands and each command has a set of arguments
		/// <example>
		/// if file line is CDELETE_FILE|DDATA\file1.txt|HA5D7140F9A75805EFE0BE411F278ADA0
		/// then the value of this line will be a hashtable contains the following keys and values
		/// key1 = C
		/// value1 = DELETE_FILE
		/// key2 = D
		/// value2 = DATA\file1.txt
		/// key3 = H
		/// value3 = A5D7140F9A75805EFE0BE411F278ADA0
		/// An argument value of SYS32PATH or WINPATH is replaced by the matching system path
		/// </example>
		/// </summary>
		/// <param name="fileText"></param>
		/// <returns></returns>
		public OrderedDictionary ConvertActionsFileToCommands(string fileText)
		{
			string[] fileLines = Strings.Split(fileText, ControlChars.CrLf, -1, CompareMethod.Binary);
			OrderedDictionary htCommands = new OrderedDictionary();
			for (int lineIndex = 0; lineIndex < fileLines.Length; lineIndex++)
			{
				string tempLine = fileLines[lineIndex];
				tempLine = Strings.Trim(tempLine);
				if (tempLine.Contains("|") && !(htCommands.Contains(tempLine)))
				{
					Hashtable htTempCommand = new Hashtable();
					string[] cmdArgs = Strings.Split(tempLine, "|", -1, CompareMethod.Binary);
					for (int argIndex = 0; argIndex < cmdArgs.Length; argIndex++)
					{
						string tempCmd = cmdArgs[argIndex];
						string argName = tempCmd.Substring(0, 1).ToUpper();
						string argValue = tempCmd.Substring(1);
						string argValue2 = argValue.ToUpper();
						if (!(Operators.CompareString(argValue2, "SYS32PATH", false) != 0))
							argValue = this.m_Sys32Path;
						else if (!(Operators.CompareString(argValue2, "WINPATH", false) != 0))
							argValue = this.m_WinPath;
						if (!(htTempCommand.ContainsKey(argName)))
							htTempCommand.Add(argName, argValue);
					}
					htCommands.Add(tempLine, htTempCommand);
				}
			}
			return htCommands;
		}
		/// <summary>
		/// This functions make sure that any copy_files action exist on the NewUpdates folder
		/// And verifies that existing files on the NewUpdates folder are correct using file hash
		/// If something wrong then it will throw exception
		/// </summary>
		/// <param name="htCommands"></param>
		public void InsureNewUpdateFilesAreCompleteAndCorrect(OrderedDictionary htCommands)
		{
			foreach(string  command in htCommands.Keys)
			{
				Hashtable commandArgs = (Hashtable)htCommands[command];
				string cmdName = commandArgs["C"].ToString().ToUpper();
				if (!(Operators.CompareString(cmdName, "COPY_FILE", false) != 0))
				{
					string updatesFolder = Conversions.ToString(frmUpdater.m_NewUpdatesFolderPath + Conversions.ToString(Path.DirectorySeparatorChar));
					string destFile = Conversions.ToString(frmUpdater.m_NewUpdatesFolderPath + Conversions.ToString(Path.DirectorySeparatorChar) + Conversions.ToString(commandArgs["D"]));
					if (!(IsPathInsideFolder(updatesFolder, destFile)))
						throw new Exception("NewUpdates Folder doesnot contain this file " + destFile);
					bool isFileExist = System.IO.File.Exists(destFile);
					if (!(isFileExist))
						throw new Exception("NewUpdates Folder doesnot contain this file " +destFile );
					if (!(Operators.CompareString(GetFileHash(destFile).ToLower(), commandArgs["H"].ToString().ToLower(), false) == 0))
						throw new Exception("NewUpdates Folder contains incorrect file hash for this file " + destFile);
				}
			}
		}
		/// <summary>
		/// Checks that the full path of the given file lies under the given folder
		/// </summary>
		private static bool IsPathInsideFolder(string folderWithSeparator, string filePath)
		{
			string fullFolder = Path.GetFullPath(folderWithSeparator);
			if (!(fullFolder.EndsWith(Conversions.ToString(Path.DirectorySeparatorChar))))
				fullFolder += Conversions.ToString(Path.DirectorySeparatorChar);
			string fullFile = Path.GetFullPath(filePath);
			return fullFile.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
		}
		/// <summary>
		/// This function starts ticker chart live application
		/// </summary>
		public void StartTickerChartApplication()
		{
			string appPath = "";
			appPath = Application.StartupPath + Conversions.ToString(Path.DirectorySeparatorChar) + "TickerChartLive.exe";
			if (!(System.IO.File.Exists(appPath)))
				throw new Exception("Unable to start application exe becuase it is not exist");
			Process.Start(appPath);
		}
		/// <summary>
		/// This function calculates file hash for a given file
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public string GetFileHash(string filePath)
		{
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
			byte[] thisFileData = System.IO.File.ReadAllBytes(filePath);
			byte[] hashKey = md5.ComputeHash(thisFileData);
			StringBuilder strBuilder = new StringBuilder(unchecked(hashKey.Length * 2));
			int lastIndex = hashKey.Length - 1;
			for (int byteIndex = 0; byteIndex <= lastIndex; byteIndex++)
				strBuilder.Append(hashKey[byteIndex].ToString("X2"));
			return strBuilder.ToString();
		}
	}
}
