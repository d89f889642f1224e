/*
 * Draws an editor grid as gizmos on the plane that an orthographic scene camera looks straight at,
 * plus optional guide lines through activePoint. OnDrawGizmos picks the plane from the camera's
 * forward vector and stores that vector in camView. For the chosen plane it calls FindGridCenter,
 * which snaps a point ahead of the camera to the grid spacing, and CalcScreenSegs, which sizes the
 * grid to the visible area. The drawing loops then read gridCenterPos, halfSegs_H and halfSegs_V
 * from those two calls, so both must run first. With a perspective camera no plane is chosen and
 * nothing is drawn.
 */
using System;
[System.Serializable]
public class ProGrids : UnityEngine.MonoBehaviour {
    public UnityEngine.Color gridLineColor_XY;
    public UnityEngine.Color gridLineColor_XZ;
    public UnityEngine.Color gridLineColor_YZ;
    public bool showAngles= true;
    public bool showGrid= true;
    public bool drawGrid_XZ;
    public bool drawGrid_XY;
    public bool drawGrid_YZ;
    public bool snapToGrid;
    public float gridSnapSize_Base = 0.25f;
    public int gridUnitsIndex = 1;
    /// <summary>
    /// Spacing of every grid line and the step that positions snap to. A zero value turns the
    /// divisions in FindGridCenter and CalcScreenSegs into infinity or NaN.
    /// </summary>
    public float gridSnapSize_Factored = 0.25f;
    public UnityEngine.Vector3 gridCenterPos;
    /// <summary>
    /// Half counts of grid lines across and up the view, written by CalcScreenSegs and read by the
    /// drawing loops in OnDrawGizmos.
    /// </summary>
    int halfSegs_H;
    int halfSegs_V;
    int visSegs;
    public int[] superUnitSize = new int[] {10, 10, 10, 12};
    /// <summary>
    /// Axis directions compared against the camera's forward vector. A view along x matches right
    /// or left, along y matches top or bottom, and along z matches front or back.
    /// </summary>
    UnityEngine.Vector3 rightRotation = new UnityEngine.Vector3(-1, 0, 0);
    UnityEngine.Vector3 leftRotation = new UnityEngine.Vector3(1, 0, 0);
    UnityEngine.Vector3 topRotation = new UnityEngine.Vector3(0, -1, 0);
    UnityEngine.Vector3 bottomRotation = new UnityEngine.Vector3(0, 1, 0);
    UnityEngine.Vector3 frontRotation = new UnityEngine.Vector3(0, 0, -1);
    UnityEngine.Vector3 backRotation = new UnityEngine.Vector3(0, 0, 1);
    public UnityEngine.Vector3 camView;
    public UnityEngine.Vector3 gridObjPos;
    public UnityEngine.Vector3 nearestSnapPos;
    public UnityEngine.Vector3 activePoint;
    /// <summary>
    /// Starts from the camera position, moves it 10 units along the view axis, and rounds each
    /// component to the nearest multiple of the spacing. Example: camera x 3.1 looking along
    /// (1,0,0) gives 13.1; with spacing 0.25 that is 52.4 steps, rounded to 52, so the centre x is
    /// 13.0.
    /// </summary>
    public virtual  void FindGridCenter() {
        if ((UnityEngine.Camera.current != null)) {
            nearestSnapPos = UnityEngine.Camera.current.transform.position;
            // camView must already hold this frame's forward vector, which OnDrawGizmos sets
            // before calling here.
            if (camView==rightRotation || camView==leftRotation) {
                nearestSnapPos.x = (nearestSnapPos.x + (10 * camView.x));
            };
            if (camView==backRotation || camView==frontRotation) {
                nearestSnapPos.z = (nearestSnapPos.z + (10 * camView.z));
            };
            if (camView==topRotation || camView==bottomRotation) {
                nearestSnapPos.y = (nearestSnapPos.y + (10 * camView.y));
            };
        };
        // Without a current camera, the previous nearestSnapPos is snapped again.
        nearestSnapPos.x = (gridSnapSize_Factored * UnityEngine.Mathf.Round((nearestSnapPos.x / gridSnapSize_Factored)));
        nearestSnapPos.y = (gridSnapSize_Factored * UnityEngine.Mathf.Round((nearestSnapPos.y / gridSnapSize_Factored)));
        nearestSnapPos.z = (gridSnapSize_Factored * UnityEngine.Mathf.Round((nearestSnapPos.z / gridSnapSize_Factored)));
        gridCenterPos = nearestSnapPos;
    }
    /// <summary>
    /// Projects the bottom-left and top-right screen corners into the world and measures the view's
    /// extent on the two axes of the chosen plane. Index 0 is XZ, 1 is XY and 2 is YZ; any other
    /// index leaves both extents at zero.
    /// </summary>
    public virtual  void CalcScreenSegs(int axisIndex) {
        UnityEngine.Vector3 origin = new UnityEngine.Vector3();
        UnityEngine.Vector3 endPoint = new UnityEngine.Vector3();
        origin = UnityEngine.Camera.current.ScreenToWorldPoint(new UnityEngine.Vector3(0, 0, 0));
        endPoint = UnityEngine.Camera.current.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Camera.current.pixelWidth, UnityEngine.Camera.current.pixelHeight, 0));
        float width = new float();
        float height = new float();
        if (axisIndex==0) {
            width = (origin.x - endPoint.x);
            height = (origin.z - endPoint.z);
        }
        else {
            if (axisIndex==1) {
                width = (origin.x - endPoint.x);
                height = (origin.y - endPoint.y);
            }
            else {
                if (axisIndex==2) {
                    width = (origin.z - endPoint.z);
                    height = (origin.y - endPoint.y);
                };
            };
        };
        // Corner order can give negative differences, so both are made positive.
        if ((width >= 0) == false) {
            width *= -1;
        };
        if ((height >= 0) == false) {
            height *= -1;
        };
        // Half the visible lines plus one. For example, width 10 at spacing 0.25 gives 40 steps,
        // halved to 20, so halfSegs_H is 21.
        halfSegs_H = (int)((UnityEngine.Mathf.Round(((width / gridSnapSize_Factored) * 0.5f)) + 1));
        halfSegs_V = (int)((UnityEngine.Mathf.Round(((height / gridSnapSize_Factored) * 0.5f)) + 1));
    }
    public virtual  void OnDrawGizmos() {
        if (showGrid) {
            // Flags are cleared on each call so that a plane chosen for an earlier camera does not
            // stay drawn.
            drawGrid_YZ = false;
            drawGrid_XY = false;
            drawGrid_XZ = false;
            if (UnityEngine.Camera.current.orthographic) {
                // Unity's Vector3 == tolerates tiny float differences, so a view aligned with an
                // axis still matches one of the rotation vectors. A tilted view matches none and
                // draws no grid.
                camView = UnityEngine.Camera.current.transform.TransformDirection(UnityEngine.Vector3.forward);
                if (camView==rightRotation || camView==leftRotation) {
                    drawGrid_YZ = true;
                };
                if (camView==backRotation || camView==frontRotation) {
                    drawGrid_XY = true;
                };
                if (camView==topRotation || camView==bottomRotation) {
                    drawGrid_XZ = true;
                };
            };
            float f = new float();
            float g = new float();
            if (drawGrid_XZ) {
                UnityEngine.Gizmos.color = new UnityEngine.Color(0.5f, 0.5f, 0, 0.5f);
                // Four 200-unit guides centred on activePoint: the two diagonals and one line
                // along each axis of the plane.
                if (activePoint != null && showAngles) {
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3((activePoint.x - 100), activePoint.y, (activePoint.z - 100)), (new UnityEngine.Vector3(1, 0, 1) * 200));
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3((activePoint.x - 100), activePoint.y, (activePoint.z + 100)), (new UnityEngine.Vector3(1, 0, -1) * 200));
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3(activePoint.x, activePoint.y, (activePoint.z + 100)), (new UnityEngine.Vector3(0, 0, -1) * 200));
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3((activePoint.x - 100), activePoint.y, activePoint.z), (new UnityEngine.Vector3(1, 0, 0) * 200));
                };
                // Both calls must precede the loops, which read gridCenterPos and the half counts
                // these calls set.
                FindGridCenter();
                CalcScreenSegs(0);
                UnityEngine.Gizmos.color = gridLineColor_XZ;
                visSegs = 10;
                f = (halfSegs_H * -1);
                // Runs f from -halfSegs_H to halfSegs_H inclusive, so a count of 21 gives 43
                // lines. Each line is 2 * halfSegs_V spacings long and starts halfSegs_V spacings
                // before the centre.
                while (f<(halfSegs_H + 1)) {
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3((gridCenterPos.x + (f * gridSnapSize_Factored)), gridCenterPos.y, (gridCenterPos.z - (halfSegs_V * gridSnapSize_Factored))), ((UnityEngine.Vector3.forward * halfSegs_V) * 2 * gridSnapSize_Factored));
                    f++;
                };
                // Cross lines, running along x, one per step on z.
                g = (halfSegs_V * -1);
                while (g<(halfSegs_V + 1)) {
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3((gridCenterPos.x - (halfSegs_H * gridSnapSize_Factored)), gridCenterPos.y, (gridCenterPos.z + (g * gridSnapSize_Factored))), ((UnityEngine.Vector3.right * halfSegs_H) * 2 * gridSnapSize_Factored));
                    g++;
                };
            };
            if (drawGrid_XY) {
                UnityEngine.Gizmos.color = new UnityEngine.Color(0.5f, 0.5f, 0, 0.5f);
                if (activePoint != null && showAngles) {
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3((activePoint.x - 100), (activePoint.y - 100), activePoint.z), (new UnityEngine.Vector3(1, 1, 0) * 200));
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3((activePoint.x - 100), (activePoint.y + 100), activePoint.z), (new UnityEngine.Vector3(1, -1, 0) * 200));
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3(activePoint.x, (activePoint.y + 100), activePoint.z), (new UnityEngine.Vector3(0, -1, 0) * 200));
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3((activePoint.x - 100), activePoint.y, activePoint.z), (new UnityEngine.Vector3(1, 0, 0) * 200));
                };
                FindGridCenter();
                CalcScreenSegs(1);
                UnityEngine.Gizmos.color = gridLineColor_XY;
                f = (halfSegs_H * -1);
                while (f<(halfSegs_H + 1)) {
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3((gridCenterPos.x + (f * gridSnapSize_Factored)), (gridCenterPos.y - (halfSegs_V * gridSnapSize_Factored)), gridCenterPos.z), ((UnityEngine.Vector3.up * halfSegs_V) * 2 * gridSnapSize_Factored));
                    f++;
                };
                g = (halfSegs_V * -1);
                while (g<(halfSegs_V + 1)) {
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3((gridCenterPos.x - (halfSegs_H * gridSnapSize_Factored)), (gridCenterPos.y + (g * gridSnapSize_Factored)), gridCenterPos.z), ((UnityEngine.Vector3.right * halfSegs_H) * 2 * gridSnapSize_Factored));
                    g++;
                };
            };
            if (drawGrid_YZ) {
                UnityEngine.Gizmos.color = new UnityEngine.Color(0.5f, 0.5f, 0, 0.5f);
                if (activePoint != null && showAngles) {
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3(activePoint.x, (activePoint.y - 100), (activePoint.z - 100)), (new UnityEngine.Vector3(0, 1, 1) * 200));
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3(activePoint.x, (activePoint.y + 100), (activePoint.z - 100)), (new UnityEngine.Vector3(0, -1, 1) * 200));
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3(activePoint.x, (activePoint.y + 100), activePoint.z), (new UnityEngine.Vector3(0, -1, 0) * 200));
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3(activePoint.x, activePoint.y, (activePoint.z - 100)), (new UnityEngine.Vector3(0, 0, 1) * 200));
                };
                FindGridCenter();
                CalcScreenSegs(2);
                UnityEngine.Gizmos.color = gridLineColor_YZ;
                // For YZ the horizontal count came from the z extent, so lines step along z and
                // run along y.
                g = (halfSegs_H * -1);
                while (g<(halfSegs_H + 1)) {
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3(gridCenterPos.x, (gridCenterPos.y - (halfSegs_V * gridSnapSize_Factored)), (gridCenterPos.z + (g * gridSnapSize_Factored))), ((UnityEngine.Vector3.up * halfSegs_V) * 2 * gridSnapSize_Factored));
                    g++;
                };
                f = (halfSegs_V * -1);
                while (f<(halfSegs_V + 1)) {
                    UnityEngine.Gizmos.DrawRay(new UnityEngine.Vector3(gridCenterPos.x, (gridCenterPos.y + (f * gridSnapSize_Factored)), (gridCenterPos.z - (halfSegs_H * gridSnapSize_Factored))), ((UnityEngine.Vector3.forward * halfSegs_H) * 2 * gridSnapSize_Factored));
                    f++;
                };
            };
        };
    }
    public virtual void Main() { }
}
