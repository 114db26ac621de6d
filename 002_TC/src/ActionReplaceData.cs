namespace TC
{
    public partial class ActionReplaceData
	{
    }
}
