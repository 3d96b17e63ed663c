using System;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using Vcl;

using System.Windows.Forms;

namespace Ixvotix.AudioLab
{
#if !BRIDGE
    internal class ASFPublishingPointsCollectionEditor : VCLCustomCollectionEditor<ASFPublishingPoints, ASFPublishingPoint>
    {
        public ASFPublishingPointsCollectionEditor( Type type ) : base( type )
        {
        }
    }
#endif
}
