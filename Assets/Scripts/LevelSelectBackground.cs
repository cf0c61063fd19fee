using UnityEngine;
public partial class LevelSelectBackground : MonoBehaviour
{
    public Texture selectionLevelBG;

    void OnGUI()
    {
       
        // Float division keeps fractions, e.g. 1920/1280 = 1.5; separate axis scales stretch
        // non-16:9 screens.
        float xScale = Screen.width /1280f;
        float yScale = Screen.height /720f;

        // Seteo escala GUI
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(xScale, yScale, 1.0f));

        // Dibujar la textura de fondo dentro de la escala
        GUI.DrawTexture(new Rect(0, 0, 1280, 720), selectionLevelBG);
      
       


    }
    void Update()
    {
    }
}
