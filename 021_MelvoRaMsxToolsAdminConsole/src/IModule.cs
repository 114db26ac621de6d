/*
 * Console tool contract: Initialize takes the arguments, Run does the work, both returning status
 * codes.
 */
namespace MelvoRa.Msx.Tools.AdminConsole
{
	internal interface IModule
	{
		int Initialize(string[] args);
		int Run();
		void Terminate();
	}
}
