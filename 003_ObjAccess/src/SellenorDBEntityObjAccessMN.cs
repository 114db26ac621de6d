/*
 * Base for many-to-many link entities that reuses the object-access entity schema rather than
 * creating a schema of its own.
 */
using MelvoRa.Gemini;

namespace ObjAccess
{
	public class SellenorDBEntityObjAccessMN : SellenorDBEntityMN
	{
		protected SellenorDBEntityObjAccessMN()
		{
		}
		protected SellenorDBEntityObjAccessMN(SellenorDBEntityObjAccessMN other) : base(other)
		{
		}


		static public new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			return (SellenorDBEntityObjAccess.GetRFLClassSchema(ignoreInitialization));
		}

	}
}
