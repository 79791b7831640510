/*
 * Contract for drawing a tree with System.Drawing. The sizing methods return a Size for a node or
 * a node control, and the render methods paint them on a Graphics. RenderChilds returns an int.
 */
using System.Drawing;

namespace FenvoVo.CustomControls.TreeView.Renderers
{
    public interface ITreeRenderer
    {

        Size CalcualteSize(Graphics g, CustomTreeNode node);
        Size CalcualteControlSize(Graphics g, CustomTreeNodeControl control);

        void RenderNode(Graphics g, CustomTreeNode node);
        void RenderControl(Graphics g, CustomTreeNodeControl control);
        void RenderControls(Graphics g, CustomTreeNode node, Rectangle textRect, Rectangle imgRect);
        int RenderChilds(Graphics g, CustomTreeNode node);

    }
}
