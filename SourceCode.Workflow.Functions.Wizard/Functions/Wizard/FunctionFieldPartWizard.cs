/*
 * A wizard that edits a function field part. It adds a configuration page when the part has
 * inputs. On finish it either keeps an edited copy of the part or wraps it in a writer function
 * that saves the part's value into a process data field. WrapInDataField turns the part's text
 * into a data field name, finds or creates a field of matching type, and builds the writer from a
 * configured function identifier. The Process property climbs the container chain from the context
 * that the initialize methods record, which is how wrapping finds the target process.
 */
using System;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Framework;
using SourceCode.Workflow.Functions.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using System.IO;
using SourceCode.Workflow.Functions.Wizard.Properties;
using SourceCode.Configuration;
using SourceCode.Workflow.Functions.Wizard.Plugin;

namespace SourceCode.Workflow.Functions.Wizard
{
	[ConfigurationName("Function FieldPart Wizard")]
	public class FunctionFieldPartWizard : SolriVoPartWizard
	{
		private ConfigurePage _configurePage;
		public FunctionFieldPartWizard()
		{
		}

		private FunctionFieldPart FunctionFieldPart
		{
			get { return FieldPart as FunctionFieldPart; }
		}

		/// <summary>
		/// Returns true when a data field has the same name as the part's Text, and reports through
		/// correctType whether that field's data type matches the part's ValueType. A data type
		/// outside the eight mapped ones counts as a mismatch.
		/// </summary>
		internal static bool DataFieldExists( Process process, SolriVoPart fieldPart, out bool correctType )
		{
			foreach( DataField f in process.DataFields )
			{
				if( f.Name == fieldPart.Text )
				{
					switch( f.Type )
					{
						case DataTypes.Binary:
							correctType = fieldPart.ValueType == typeof( byte[] );
							break;
						case DataTypes.Boolean:
							correctType = fieldPart.ValueType == typeof( bool );
							break;
						case DataTypes.DateTime:
							correctType = fieldPart.ValueType == typeof( DateTime );
							break;
						case DataTypes.Decimal:
							correctType = fieldPart.ValueType == typeof( decimal );
							break;
						case DataTypes.Double:
							correctType = fieldPart.ValueType == typeof( double );
							break;
						case DataTypes.Integer:
							correctType = fieldPart.ValueType == typeof( int );
							break;
						case DataTypes.Long:
							correctType = fieldPart.ValueType == typeof( long );
							break;
						case DataTypes.Text:
							correctType = fieldPart.ValueType == typeof( string );
							break;
						default:
							correctType = false;
							break;
					}

					return true;
				}
			}

			// With no same-named field there is no conflicting type, so correctType is reported
			// true alongside the false result.
			correctType = true;

			return false;
		}

		/// <summary>
		/// Side effect: the data field is created, or an existing one is retyped, in
		/// process.DataFields. A value type outside the eight mapped ones throws
		/// NotSupportedException.
		/// </summary>
		internal static SolriVoPart WrapInDataField( Process process, SolriVoPart fieldPart )
		{
			//Find the datafield
			DataField df = null;
			string name = fieldPart.Text;
			//Maximum length for data fields
			if( name.Length > 128 )
				name = name.Substring( 0, 128 );
			// The name is cut to 128 characters, and invalid file-name characters and commas
			// become underscores, so "a/b,c" becomes "a_b_c".
			if( name.IndexOfAny( Path.GetInvalidFileNameChars() ) != -1 )
			{
				foreach( char ch in Path.GetInvalidFileNameChars() )
					name = name.Replace( ch.ToString(), "_" );
			}

			//also cannot use ","
			if( name.IndexOf( ',' ) != -1 )
				name = name.Replace( ",", "_" );

			// A field with the sanitised name is reused, but its type is overwritten in place to
			// match the part's value type.
			foreach( DataField f in process.DataFields )
			{
				if( f.Name == name )
				{
					switch( fieldPart.ValueType.FullName )
					{
						case "System.Byte[]":
							f.Type = DataTypes.Binary;
							break;
						case "System.Boolean":
							f.Type = DataTypes.Boolean;
							break;
						case "System.DateTime":
							f.Type = DataTypes.DateTime;
							break;
						case "System.Decimal":
							f.Type = DataTypes.Decimal;
							break;
						case "System.Double":
							f.Type = DataTypes.Double;
							break;
						case "System.Int32":
							f.Type = DataTypes.Integer;
							break;
						case "System.Int64":
							f.Type = DataTypes.Long;
							break;
						case "System.String":
							f.Type = DataTypes.Text;
							break;
						default:
							throw new NotSupportedException();
					}
					df = f;

					break;
				}
			}

			//If no datafield, then create one
			if( df == null )
			{
				switch( fieldPart.ValueType.FullName )
				{
					case "System.Byte[]":
						df = new DataField( DataTypes.Binary );
						break;
					case "System.Boolean":
						df = new DataField( DataTypes.Boolean );
						break;
					case "System.DateTime":
						df = new DataField( DataTypes.DateTime );
						break;
					case "System.Decimal":
						df = new DataField( DataTypes.Decimal );
						break;
					case "System.Double":
						df = new DataField( DataTypes.Double );
						break;
					case "System.Int32":
						df = new DataField( DataTypes.Integer );
						break;
					case "System.Int64":
						df = new DataField( DataTypes.Long );
						break;
					case "System.String":
						df = new DataField( DataTypes.Text );
						break;
					default:
						throw new NotSupportedException();
				}
				df.Name = name;
				process.DataFields.Add( df );
			}


			//Wrap the fieldpart in a function
			var configuration = ConfigurationManager.Settings[ "WriterInlineFunction" ];
			string functionIdentifier;
			if( configuration == null )
				functionIdentifier = "SourceCode.Workflow.Functions.DataFunctions.Context, SourceCode.Workflow.Functions.DataFunctions, Version=4.0.0.0, Culture=neutral, PublicKeyToken=16a2c5aaaa1b130d|System.Object UpdateDataField(SourceCode.Framework.Data.RuntimeData`1[System.Object], SourceCode.Framework.Data.RuntimeData`1[System.Object])";
			else
				functionIdentifier = configuration.Value;

			var model = FunctionRootItem.GetFunction( functionIdentifier );
			if( model == null )
			{
				// Splitting at the first '|' tells a malformed identifier apart from a well-formed
				// one whose method was not found. A null identifier becomes "", gives one piece,
				// and throws InvalidOperationException.
				var parts = ( functionIdentifier ?? "" ).Split( new char[] { '|' }, 2 );
				if( parts.Length != 2 )
					throw new InvalidOperationException( String.Format( Resources.InvalidConfiguration, ConfigurationManager.FilePath, "WriterInlineFunction" ) );
				else
					throw new MissingMethodException( parts[ 0 ], parts[ 1 ] );
			}

			FunctionFieldPart writer = new FunctionFieldPart( model );
			// The writer returns what the wrapped part returns: a function part's own ReturnType,
			// otherwise its value type.
			if( fieldPart is FunctionFieldPart )
				writer.ReturnType = ( (FunctionFieldPart) fieldPart ).ReturnType;
			else
				writer.ReturnType = fieldPart.ValueType;
			writer.ValueType = fieldPart.ValueType;

			int index = 0;
			// Inputs are filled by position. The first gets the target data field, the second a
			// clone of the original part, and any further inputs are added unset.
			foreach( FunctionInput input in FunctionItem.GetInputs( model ) )
			{
				switch( index )
				{
					case 0:
						input.Value = new SolriVo( new SolriVoPart[] { new DataFieldPart( df ) } );
						break;
					case 1:
						input.Value = new SolriVo( new SolriVoPart[] { fieldPart.Clone<SolriVoPart>() } );
						break;
				}
				writer.Inputs.Add( input );
				index++;
			}

			if( ConfigurationManager.Wizards != null && ConfigurationManager.Wizards[ "Function FieldPart Wizard" ] != null )
				writer.WizardDefinition = new FunctionFieldPartDefinition( ConfigurationManager.Wizards[ "Function FieldPart Wizard" ] );

			// The display name keeps the original unsanitised text, even when the data field name
			// was altered.
			writer.CustomName = fieldPart.Text;
			return writer;
		}


		/// <summary>
		/// Recording the parent as Context lets Process and ContextObject locate the enclosing
		/// objects; re-execution does the same.
		/// </summary>
		public override void InitializeForNewExecution(WizardInitializeArgs e)
		{
			base.InitializeForNewExecution(e);
			Context = e.Parent;
		}

		public override void InitializeForReExecution(WizardInitializeArgs e)
		{
			base.InitializeForReExecution(e);
			Context = e.Parent;
		}

		public override void InitializeFieldPart(SourceCode.Workflow.Authoring.SolriVoPart part)
		{
			base.InitializeFieldPart(part);

			// The page is added only for function parts with at least one input. Otherwise
			// _configurePage stays null and OnFinish returns false.
			if( part is FunctionFieldPart && FunctionFieldPart.Inputs.Count > 0 )
			{
				_configurePage = new ConfigurePage( FunctionFieldPart );
				Pages.Add( _configurePage );
			}
		}

		public override void Execute( IWizardHostService host )
		{
			base.Execute( host );
		}

		protected override bool OnCancel(IWizardHostService host)
		{
			Cancelled = true;
			return base.OnCancel(host);
		}

		protected override bool OnFinish( IWizardHostService host )
		{
			// The page's part is cloned in both branches, so later edits to the page's part do not
			// reach the stored FieldPart.
			if( _configurePage != null )
			{
				if( _configurePage.SaveToDataField )
					FieldPart = WrapInDataField( this.Process, _configurePage.FieldPart.Clone<FunctionFieldPart>() );
				else
					FieldPart = _configurePage.FieldPart.Clone<FunctionFieldPart>();
				Cancelled = false;
				return true;
			}

			return false;
		}

		public object ContextObject
		{
			get
			{
				// The Context recorded at initialization takes precedence, and ContainerObject is
				// the fallback.
				return Context ?? ContainerObject;
			}
		}

		public Process Process
		{
			get
			{
				// Returns the nearest Process among the context and its containers. It returns
				// null if the context is not a PersistableObject or no Process is found.
				PersistableObject obj = ContextObject as PersistableObject;
				while( obj != null )
				{
					var process = obj as Process;
					if( process != null )
						return process;

					obj = obj.Container;
				}
				return null;
			}
		}

		public object Context { get; set; }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Dropping these references releases the context object and the page once the
				// wizard is disposed.
				Context = null;
				_configurePage = null;
			}
			base.Dispose( disposing );
		}
	}
}
