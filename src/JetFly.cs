/*
 * Camera copies the jet's rotation and eases 15 percent of the way toward a point behind and above
 * it on each call.
 */
using UnityEngine;

public class JetFly : Fly {

    public override void moveCam()
    {
        cam.transform.rotation = this.transform.rotation;
        Vector3 pos = this.transform.position - this.transform.forward*3 + this.transform.up*12;

        cam.transform.position=cam.transform.position*0.85f+pos*0.15f;
    }
}
