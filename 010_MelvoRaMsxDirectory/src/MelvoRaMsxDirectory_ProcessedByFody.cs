/*
 * Internal marker class that only holds two constant version strings.
 */
using System.Runtime.CompilerServices;

internal class MelvoRaMsxDirectory_ProcessedByFody
{
    internal const string FodyVersion = "6.9.2.0";
    internal const string MethodTimer = "3.2.3.0";
}
