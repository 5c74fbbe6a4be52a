namespace Vallalor.Babel.View
{
    /// <summary>
    /// Picking list of the empty containers; the layout is the one of the full containers.
    /// </summary>
    public class PickEmptyContainerListView : PickFullContainerListView
    {
    }
}
