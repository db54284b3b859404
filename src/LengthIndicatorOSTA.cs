/*
 * Draws editor gizmos that mark where an obstacle section opens and closes on its left and right
 * sides. Each of the four marker points gets a cube with edge CubeSize plus a line to its paired
 * line target. All of them use one colour, chosen from ColorID on every draw.
 */
using UnityEngine;

public class LengthIndicatorOSTA : MonoBehaviour{
    [Header("Targets")]
    public Transform OpenIndCube_L;
        public Transform OpenIndLine_L;
        public Transform CloseIndCube_L;
        public Transform CloseIndLine_L;
    public Transform OpenIndCube_R;
        public Transform OpenIndLine_R;
        public Transform CloseIndCube_R;
        public Transform CloseIndLine_R;
    [Space(10)]
    [Tooltip("Colores usados para identificar la sección contenedora de obstaculos.\n0 = Gris\n1 = Amarillo\n2 = Cyan\n3 = Azul\n4 = Verde\n5 = Magenta\n6 = Rojo\n7 = Blanco\n8 = Negro")]
    public int ColorID;
    public float CubeSize;
    public Color ColorDIObj;

    void OnDrawGizmos(){
        // Runs before Gizmos.color is set, so a ColorID changed in the inspector shows on the next
        // draw; every target Transform must be assigned or drawing fails.
        EstableceColor();
        Gizmos.color = ColorDIObj;

        Gizmos.DrawCube( OpenIndCube_L.position, new Vector3( CubeSize, CubeSize, CubeSize ) );
        Gizmos.DrawLine( OpenIndCube_L.position, OpenIndLine_L.position );
        Gizmos.DrawCube( CloseIndCube_L.position, new Vector3( CubeSize, CubeSize, CubeSize ) );
        Gizmos.DrawLine( CloseIndCube_L.position, CloseIndLine_L.position );

        Gizmos.DrawCube( OpenIndCube_R.position, new Vector3( CubeSize, CubeSize, CubeSize ) );
        Gizmos.DrawLine( OpenIndCube_R.position, OpenIndLine_R.position );
        Gizmos.DrawCube( CloseIndCube_R.position, new Vector3( CubeSize, CubeSize, CubeSize ) );
        Gizmos.DrawLine( CloseIndCube_R.position, CloseIndLine_R.position );
    }

    void EstableceColor(){
        if( ColorID == 0 ){ ColorDIObj = Color.gray; }
        else if( ColorID == 1 ){ ColorDIObj = Color.yellow; }
        else if( ColorID == 2 ){ ColorDIObj = Color.cyan; }
        else if( ColorID == 3 ){ ColorDIObj = Color.blue; }
        else if( ColorID == 4 ){ ColorDIObj = Color.green; }
        else if( ColorID == 5 ){ ColorDIObj = Color.magenta; }
        else if( ColorID == 6 ){ ColorDIObj = Color.red; }
        else if( ColorID == 7 ){ ColorDIObj = Color.white; }
        else if( ColorID == 8 ){ ColorDIObj = Color.black; }
    }
}
