/*
 * Merges a master configuration database, loaded from XML, into a slave one and writes the result
 * to a new XML file; with -remove it instead strips master objects from the slave. Initialize
 * defines and parses the switches, then checks every path and reports all problems before
 * returning 1 or 0. Run reads the same switches back, so it needs Initialize to have run on this
 * instance. For each loaded database, Run registers its schema set with TC.Root and then opens it.
 * It then hands the contexts to ConfigMerger and serializes the result context.
 */
using System;
using System.IO;

using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.ConfigData;

namespace MelvoRa.Msx.Tools.AdminConsole.Tools
{
	internal class MergeConfig : IModule
	{
		public int Initialize( string[] args )
		{
			// Switches are defined before Init so the parser recognises them; master, slave and
			// out get no default here.
			CmdLine_.DefineStringParameter( Parameter.MASTER, "Master configuration to merge into slave." );
			CmdLine_.DefineStringParameter( Parameter.SLAVE, "Slave configuration to be merged into." );
			CmdLine_.DefineStringParameter( Parameter.OUT, "File to write merged configuration to." );
			CmdLine_.DefineBoolParameter( Parameter.OVERWRITE, "overwrite output file, if existing.", false );
			CmdLine_.DefineBoolParameter( Parameter.REMOVE, "remove all master objects from configuration.", false );
			CmdLine_.DefineBoolParameter( Parameter.VERBOSE, "verbosely print actions performed.", false );
			CmdLine_.Init( args );

			// Errors accumulate instead of returning early, so one run reports every bad path at
			// once.
			bool error = false;

			// With -remove no master file is read, so the master path is validated only for a real
			// merge.
			if( !CmdLine_.GetBoolParameter( Parameter.REMOVE ) ) {
				if( string.IsNullOrWhiteSpace( CmdLine_.GetStringParameter( Parameter.MASTER ) ) ||
					!File.Exists( CmdLine_.GetStringParameter( Parameter.MASTER ) ) ) {
					Console.Error.WriteLine( "Invalid master configuration file '" + CmdLine_.GetStringParameter( Parameter.MASTER ) + "'." );
					error = true;
				}
			}
			if( string.IsNullOrWhiteSpace( CmdLine_.GetStringParameter( Parameter.SLAVE ) ) ||
				!File.Exists( CmdLine_.GetStringParameter( Parameter.SLAVE ) ) ) {
				Console.Error.WriteLine( "Invalid slave configuration file '" + CmdLine_.GetStringParameter( Parameter.SLAVE ) + "'." );
				error = true;
			}
			if( string.IsNullOrWhiteSpace( CmdLine_.GetStringParameter( Parameter.OUT ) ) ) {
				Console.Error.WriteLine( "Invalid output file '" + CmdLine_.GetStringParameter( Parameter.OUT ) + "'." );
				error = true;
			}
			// For a blank path File.Exists returns false, so a blank -out yields only the message
			// above, not this one too.
			if( File.Exists( CmdLine_.GetStringParameter( Parameter.OUT ) ) && !CmdLine_.GetBoolParameter( Parameter.OVERWRITE ) ) {
				Console.Error.WriteLine( "Output file '" + CmdLine_.GetStringParameter( Parameter.OUT ) + "' already exists. Use parameter -overwrite to overwrite." );
				error = true;
			}
			// Any failed check gives 1; Run assumes these checks passed.
			return error ? 1 : 0;
		}

		public int Run()
		{
			string masterFilename = CmdLine_.GetStringParameter( Parameter.MASTER );
			string slaveFilename = CmdLine_.GetStringParameter( Parameter.SLAVE );
			string outFilename = CmdLine_.GetStringParameter( Parameter.OUT );

			// The slave is loaded, its schema set registered and only then opened; the master
			// below follows the same order.
			var slaveDB = Gemini.Serializer.xml.SellenorDBDatabaseXML.LoadFile( slaveFilename );
			TC.Root.RegisterSchema( slaveDB.SchemaSet );
			slaveDB.Open();
			ReportStdOut report = new ReportStdOut( CmdLine_.GetBoolParameter( Parameter.VERBOSE ) );

			// A new unique string is generated for every run, together with the MasterConfigMerge
			// option template.
			ConfigMerger merger = new ConfigMerger( "Generic master configuration", StringTools.CreateUniqueString(), ConfigMergerOptionTemplates.MasterConfigMerge );
			ConfigMerger.Result res;
			if( CmdLine_.GetBoolParameter( Parameter.REMOVE ) ) {
				// The remove path works on the slave context alone; the master file is never
				// loaded.
				res = merger.RemoveMasterObjects( slaveDB.CreateContext(), true, report );
			}
			else {
				var masterDB = Gemini.Serializer.xml.SellenorDBDatabaseXML.LoadFile( masterFilename );
				TC.Root.RegisterSchema( masterDB.SchemaSet );
				masterDB.Open();
				// The report object receives the merger's actions and prints them when -v is set.
				res = merger.Merge( masterDB.CreateContext(), slaveDB.CreateContext(), report );
			}
			// A failed merge returns 2, distinct from Initialize's 1, and no output file is
			// written.
			if( !res.Success ) {
				Console.Error.WriteLine( "Merging configurations failed:\r\n" + res.ErrorText );
				return 2;
			}
			Console.WriteLine( "Configurations have successfully been merged" );
			// Only the merged context is written, with its MasterID links; the slave input file itself is never modified.
			Gemini.Serializer.xml.Services.ToFile( Gemini.Serializer.xml.SellenorDBSerializerXML.Serialize( res.Context,
				new Gemini.Serializer.xml.SellenorDBSerializerXML.Options { IgnoreMasterId = false } ), outFilename );
			return 0;
		}

		public void Terminate()
		{
		}

		/// <summary>
		/// Command-line switch names; verbose output is switched by -v.
		/// </summary>
		private static class Parameter
		{
			internal const string MASTER = "-master";
			internal const string SLAVE = "-slave";
			internal const string OUT = "-out";
			internal const string OVERWRITE = "-overwrite";
			internal const string REMOVE = "-remove";
			internal const string VERBOSE = "-v";
		}

		/// <summary>
		/// Created with the instance; Initialize adds the definitions and parses into it.
		/// </summary>
		private CommandLine CmdLine_ = new CommandLine();
	}
}
