/*
 * Copies or moves the files that match one or more semicolon-separated patterns, keeping each
 * file's subfolder. GetFiles collects the matches, GetRelativePath turns each file's folder into a
 * path below the source, and CopyFiles rebuilds that path under the destination.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SourceCode.Workflow.Interop
{
	public class FileHelpers
	{

		public static string[] GetFiles(string path, string searchPattern, SearchOption searchOption)
		{
			List<string> tmpFiles = new List<string>();
			// Each pattern is searched on its own, so with "*.cs;a*" the file "a.cs" appears twice
			// in the result.
			string[] searchPatterns = searchPattern.Split(';');
			foreach (string s in searchPatterns)
			{
				tmpFiles.AddRange(Directory.GetFiles(path, s, searchOption));
			}
			return tmpFiles.ToArray();
		}

		public static void MoveFiles(string sourcePath, string destinationPath, string searchPattern, SearchOption searchOption)
		{
			CopyFiles(sourcePath, destinationPath, searchPattern, searchOption, true);
		}

		public static void CopyFiles(string sourcePath, string destinationPath, string searchPattern, SearchOption searchOption)
		{
			CopyFiles(sourcePath, destinationPath, searchPattern, searchOption, false);
		}

		public static void CopyFiles(string sourcePath, string destinationPath, string searchPattern, SearchOption searchOption, bool moveFile)
		{
			if (!Directory.Exists(destinationPath))
				Directory.CreateDirectory(destinationPath);
			string[] files = GetFiles(sourcePath, searchPattern, searchOption);
			foreach (string s in files)
			{
				string tmpFilePath = GetRelativePath(sourcePath, Path.GetDirectoryName(s));
				tmpFilePath = Path.Combine(destinationPath, tmpFilePath);
				if (!Directory.Exists(tmpFilePath))
					Directory.CreateDirectory(tmpFilePath);
				// File.Copy here does not overwrite, so an existing destination file raises an
				// IOException.
				if (moveFile)
					File.Move(s, Path.Combine(tmpFilePath, Path.GetFileName(s)));
				else
					File.Copy(s, Path.Combine(tmpFilePath, Path.GetFileName(s)));
			}

		}

		/// <summary>
		/// With base "C:\src\" and target "C:\src\a\b", the trailing backslash is dropped, the
		/// match ends at index 6, and "a\b" is returned. A target equal to the base gives an empty
		/// string, so Path.Combine keeps those files in the destination root.
		/// </summary>
		public static string GetRelativePath(string basePath, string targetPath)
		{
			if (basePath.EndsWith(@"\"))
				basePath = basePath.Substring(0, basePath.Length - 1);
			if (targetPath.EndsWith(@"\"))
				targetPath = targetPath.Substring(0, targetPath.Length - 1);

			string relativePath = basePath;
			if (targetPath.ToLower().Contains(basePath.ToLower()))
			{
				int i = targetPath.IndexOf(basePath, 0, StringComparison.InvariantCultureIgnoreCase) + basePath.Length;
				relativePath = targetPath.Substring(i).TrimStart(new char[] { '\\' });
			}
			return relativePath;
		}

	}
}
