using System;
using System.Collections.Generic;
using System.IO;

namespace SourceCode.Workflow.Design.Crm
{
	/// <summary>
	/// SdkChecker contains static methods to check the SDK installation of the current machine
	/// </summary>
    public static class SdkChecker
    {
        /// <summary>
        /// <para>Checks if the CRM Sdk Typeproxy and SDk dll are installed in the Global Assembly Cache</para>
        /// <para>checks for the following assemblies:</para>
        /// <para>Microsoft.Crm.Sdk</para>
        /// <para>and/or</para>
        /// <para>Microsoft.Crm.SdkTypeProxy</para>
        /// </summary>
        /// <returns>true if installation is correct, otherwise false</returns>
        public static bool CheckCrmSdkAssembliesInstalled()
        {
            //the sdk assemblies are required and are to be present to work with crm.
            //if the assemblies are not present a error will be thrown in the CRM context when a connection is attempted.

            //build a list of the folders that can be present in the GAC folder
            List<string> consts = new List<string>();
            // These are the subfolders of %SystemRoot%\assembly searched for the CRM SDK assembly
            // folders.
            consts.Add("GAC");
            consts.Add("GAC_32");
            consts.Add("GAC_64");
            consts.Add("GAC_MSIL");
            consts.Add("NativeImages_v2.0.50727_32");
            consts.Add("NativeImages_v2.0.50727_64");
            string rootPath = Environment.GetEnvironmentVariable("SystemRoot");

            //base path C:\Windows
            int sdkDetails = 0;
            // The counter is never reset between GAC folders, so one assembly found in two
            // folders, for example GAC_32 and GAC_MSIL, also reaches 2.
            foreach (var item in consts)
            {
                string gacFolder = rootPath + @"\assembly";
                //builds a new path to the folder c:\windows\assembly we need to search as a base
                // c:\Windows\GAC----
                string gacFolderToSearch = Path.Combine(gacFolder, item);
                if (Directory.Exists(gacFolderToSearch))
                {
                    //search the directories that are found
                    string[] dirs = Directory.GetDirectories(gacFolderToSearch);
                    //find the two required assemlbies:
                    //c:\windows\assembly\GAC\Microsoft.Crm.Sdk
                    //c:\windows\assembly\GAC\Microsoft.Crm.SdkTypeProxy
                    foreach (var dir in dirs)
                    {
                        // Each assembly is found by its folder name only; version and public key
                        // token are not checked.
                        if (dir.Equals(gacFolderToSearch + @"\microsoft.crm.sdk", StringComparison.CurrentCultureIgnoreCase))
                            sdkDetails++;
                        //remember the installation requirements for crm 4 and crm 2011 is different
                        if (dir.Equals(gacFolderToSearch + @"\microsoft.crm.sdktypeproxy", StringComparison.CurrentCultureIgnoreCase))
                            sdkDetails++;
                        //if we have found the required 2 stop
                        if (sdkDetails == 2)
                            break;
                    }
                }
            }
            //if we have found the expected return true else false
            return sdkDetails >= 2;
        }
    }
}
