/// <summary>
/// Lets an object return several dfRenderData items in one dfList.
/// </summary>
public interface IDFMultiRender
{
    dfList<dfRenderData> RenderMultiple();
}
