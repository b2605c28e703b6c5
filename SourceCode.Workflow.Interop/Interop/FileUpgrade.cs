/*
 * Base for file upgraders. Subclasses add the extensions they accept to
 * PossibleFileExtensionsList, and UpgradeFile checks the file's extension against them before
 * passing every argument on to the subclass's OnUpgradeFile. An empty list accepts any file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SourceCode.Framework;

namespace SourceCode.Workflow.Interop
{
	public abstract class FileUpgrade : IFileUpgrade, IDisposable
	{
		#region PossibleFileExtensionsList

		List<string> _possibleFileExtensionsList = null;

		protected List<string> PossibleFileExtensionsList
		{
			get
			{
				if (_possibleFileExtensionsList == null)
					_possibleFileExtensionsList = new List<string>();
				return _possibleFileExtensionsList;
			}
		}

		#endregion PossibleFileExtensionsList

		#region PossibleFileExtensions

		public string[] PossibleFileExtensions
		{
			get
			{
				// Returns a new array on each read, so callers cannot change the registered list
				// through it.
				return PossibleFileExtensionsList.ToArray();
			}
		}

		#endregion PossibleFileExtensions

		#region UpgradeFile()

		public int UpgradeFile(string fileName, string outputPath, bool backupFile, string backupPath, out string upgradedFullyQualifiedFileName, IUpgradeLogger upgradeLogger, object parent, string language)
		{
			int returnValue = 0;
			try
			{
				upgradedFullyQualifiedFileName = string.Empty;
				// The comparison is case-sensitive and includes the leading dot, so ".kcm" accepts
				// "a.kcm" but not "A.KCM".
				bool isSupported = PossibleFileExtensions.Length == 0;
				foreach (string possibleFileExtension in PossibleFileExtensions)
				{
					string fileExtension = Path.GetExtension(fileName);
					if (string.Compare(possibleFileExtension, fileExtension) == 0)
						isSupported = true;
				}
				if (!isSupported)
					throw new Exception(Resources.FileNotSupportedMessage);

				returnValue = OnUpgradeFile(fileName, outputPath, backupFile, backupPath, out upgradedFullyQualifiedFileName, upgradeLogger, parent, language);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return returnValue;
		}

		/// <summary>
		/// Implementations return an int result and, as an out parameter requires, must assign
		/// upgradedFullyQualifiedFileName on every normal return.
		/// </summary>
		protected abstract int OnUpgradeFile(string fileName, string outputPath, bool backupFile, string backupPath, out string upgradedFullyQualifiedFileName, IUpgradeLogger upgradeLogger, object parentObj, string language);

		#endregion UpgradeFile()


		#region Dispose()

		public virtual void Dispose()
		{
		}

		#endregion Dispose()

	}
}
