 

namespace Valdavan.UI.IxtaTiaCanvas
{
}
