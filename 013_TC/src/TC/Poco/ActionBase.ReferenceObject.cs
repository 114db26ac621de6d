/*
 * Gives ActionBase a reference object whose automatic fill requires a TC.ActionBase entity, then
 * defers to the base fill.
 */
namespace TC.Poco
{
   public partial class ActionBase : SellenorDBEntityTC
   {
      public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
      {
         protected override void FillAutomatically( MelvoRa.Gemini.SellenorDBEntity e )
         {
            // A non-ActionBase entity throws InvalidCastException here, before any base filling
            // happens.
            var entity = (global::TC.ActionBase)e;
            base.FillAutomatically(entity);
         }
      }

   }
}
