/*
 * Wraps one triangle's list of angle records. The constructor replaces the default empty list with
 * the caller's list.
 */
using System.Collections.Generic;

namespace nTriangle
{
    public class cTriangleProp
    {
        public List<cAngleTriangle> Angle = new List<cAngleTriangle>();
        public cTriangleProp(List<cAngleTriangle> angle)
        {
            this.Angle = angle;
        }
    }
}
