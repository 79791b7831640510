/*
 * Gives a list of CircularButton items its own type, with nothing added to List<CircularButton>.
 */
#region

using System.Collections.Generic;

#endregion

namespace FenvoVo.CustomControls.NoneNativeControls
{

    public class CirculerButtonsCollection : List<CircularButton>
    {
    }

}
