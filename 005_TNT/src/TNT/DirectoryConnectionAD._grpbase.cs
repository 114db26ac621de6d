using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using TNT;

namespace TNT {
	public partial class DirectoryConnectionAD : DirectoryConnection {
	}
}
