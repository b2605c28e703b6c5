// Stands in for Visual Studio generating one project of a multi-project template: it creates the
// template's <WizardExtension> class, calls RunStarted with the replacement tokens and then
// ProjectFinishedGenerating, and prints the tokens the wizard filled in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.VisualStudio.TemplateWizard;

namespace VisualStudio.TemplateHost
{
    public static class Program
    {
        /// <summary>Args: wizard-assembly wizard-type destination-directory [$token$=value ...]. Exit 1 when the wizard cancels.</summary>
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: VisualStudio.TemplateHost.exe <wizard assembly> <wizard type> <destination directory> [$token$=value ...]");
                return 2;
            }
            IWizard wizard = (IWizard)Activator.CreateInstance(Assembly.LoadFrom(args[0]).GetType(args[1], true));
            Dictionary<string, string> tokens = Generate(wizard, args[2], args.Skip(3).Select(a => a.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : string.Empty));
            if (tokens == null)
            {
                Console.WriteLine("cancelled");
                return 1;
            }
            foreach (KeyValuePair<string, string> token in tokens.OrderBy(t => t.Key))
                Console.WriteLine(token.Key + "=" + token.Value);
            return 0;
        }

        /// <summary>The tokens after the wizard ran on them, or null when it cancelled the generation.</summary>
        public static Dictionary<string, string> Generate(IWizard wizard, string destinationDirectory, IDictionary<string, string> given)
        {
            Dictionary<string, string> tokens = new Dictionary<string, string>(given);
            tokens["$destinationdirectory$"] = destinationDirectory;
            if (!tokens.ContainsKey("$exclusiveproject$"))
                tokens["$exclusiveproject$"] = "false";
            try
            {
                wizard.RunStarted(null, tokens, WizardRunKind.AsMultiProject, new object[0]);
            }
            catch (WizardCancelledException)
            {
                return null;
            }
            wizard.ProjectFinishedGenerating(null);
            return tokens;
        }
    }
}
