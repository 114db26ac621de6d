namespace MelvoRa.Gemini.ToolConfiguration
{
    #region // AFromB

    /// ////////////////////////////////////////////////////////////////////////
    /// <summary>
    ///   Object dependency that can be added to a load item or a load request
    /// </summary>

    public interface IObjectDependency : MelvoRa.Gemini.Dependencies.IObjectDependency
    {
        void AddToItem(SellenorDBContext context, TC.DepLoadItem item);

        void AddToRequest(SellenorDBContext context, TC.DepLoadRequest request);
    }
    
    #endregion
}
