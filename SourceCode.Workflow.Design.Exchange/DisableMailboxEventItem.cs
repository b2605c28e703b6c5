/*
 * Keeps one SolriVo value, Alias, for a mailbox-disabling event item and moves it through saving,
 * loading, build configuration and cloning. Every step uses the same key constant. Code files are
 * read from disk only when Extender.CodeFiles is still empty after the base class has prepared
 * them.
 */
using System;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Common;
using SourceCode.Workflow.Design.Common.Extensions;

namespace SourceCode.Workflow.Design.Exchange
{
	public class DisableMailboxEventItem : ExchangeFromReferenceEventItem
	{
		#region public const string

		public const string StrAlias = "Alias";

		#endregion

		#region private fields

		private SolriVo _alias = new SolriVo();

		#endregion

		#region public properties

		public DisableMailboxEventItem()
		{
			Extender = new CodeExtender();
		}

		public SolriVo Alias
		{
			get
			{
				return _alias;
			}
			set
			{
				OnNotifyPropertyChanged(StrAlias, ref _alias, value);
			}
		}

		#endregion

		#region protected override methods

		protected override void OnSave(ISerializationInfo content)
		{
			content
				.SetPropertyIfNotEmpty(StrAlias, Alias);

			base.OnSave(content);
		}

		protected override void OnLoad(ISerializationInfo content)
		{
			content.ExcuteIfK2PropertyIsPresent(StrAlias, value => Alias = value);

			base.OnLoad(content);
		}

		protected override void PrepareConfigurationForBuild()
		{
			base.PrepareConfigurationForBuild();

			Extender.Configuration[StrAlias] = Alias;
		}

		protected override void PrepareCodeFiles()
		{
			base.PrepareCodeFiles();

			if (Extender.CodeFiles.Count == 0)
			{
				using (var resolver = new CodeFileResolver(Extender, String.Format("Exchange.{0}", GetType().Name)))
				{
					foreach (var codeFile in resolver.GetCodeFilesFromDisk())
					{
						Extender.CodeFiles.Add(codeFile);
					}
				}
			}
		}

		public override T Clone<T>()
		{
			var cloned = base.Clone<DisableMailboxEventItem>();
			// The copy gets its own result of _alias.Clone, assigned through the setter, in place
			// of the Alias value base.Clone left on it. If T can't take the concrete type, the
			// as-cast returns null.
			cloned.Alias = _alias.Clone<SolriVo>();
			return cloned as T;
		}

		#endregion
	}
}
