/*
 * Holds an ad zone's identifier and its zone type, both set only by the constructor.
 */
using UnityEngine;




public class ADCVideoZone{


	    public ADCVideoZoneType zoneType;
        public string zoneId=string.Empty;
		


	    public ADCVideoZone(string newZoneId,ADCVideoZoneType newVideoZoneType)
        {
            zoneId = newZoneId;
            zoneType = newVideoZoneType;


        }

}
