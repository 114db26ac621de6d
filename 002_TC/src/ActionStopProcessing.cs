/*
 * Declares an action with no settings of its own: its schema gets only the ActionBase parent and a
 * class key, and it adds no member elements. Construction, cloning and schema access follow the
 * same lazy pattern as the other actions, with CloneRFL going through the copy constructor.
 */
using MelvoRa.Gemini;

namespace TC {
	public class ActionStopProcessing : ActionBase {
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization) {
			if (_schema == null) {
				_schema = SellenorRFLSchema.Create(
					new SellenorRFLSchema.GeminiFactory(CreateRFL),
					"acsfp", "ActionStopProcessing", "urn:schemas:group-ag:content-classes:actionstopprocessing",
					nameof(ActionStopProcessing), typeof(ActionStopProcessing).Namespace);
			}
			if (ignoreInitialization || _schema.Complete) return;

			_schema.Parent = ActionBase.GetRFLClassSchema(false);
			_schema.Tags["classkey"] = "acsfp";
			_schema.Complete = true;
		}

		public class MemberSchema : ActionBase.MemberSchema {
		}

		public ActionStopProcessing () : base () {
		}

		public ActionStopProcessing (ActionStopProcessing other) : base (other) {
		}

		public static SellenorRFLSchema ClassSchema { get { return ActionStopProcessing.GetRFLClassSchema (ignoreInitialization: false); } }
		public static SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization) {
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Returns the static field without building it, so it stays null until ClassSchema or
		/// GetRFLClassSchema has run once.
		/// </summary>
		public override SellenorRFLSchema Schema {
			get {
				return _schema;
			}
		}

		public new ActionStopProcessing Clone () {
			return (ActionStopProcessing)CloneRFL ();
		}

		public override SellenorReflection CloneRFL () {
			return new ActionStopProcessing (this);
		}

		private static SellenorReflection CreateRFL () {
			return new ActionStopProcessing ();
		}
	}
}
