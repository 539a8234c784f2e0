/*
 * Holds three Text references; SetTxt writes a string into whichever Text it is given.
 */
using UnityEngine;
using UnityEngine.UI;
public class BtnT : MonoBehaviour {
    public Text txtTitle;
    public Text txtLevelNum, txtPerNum;

    public void SetTxt(Text txt, string txtStr) {       //กำหนดชื่อ botton
        txt.text = txtStr;
    }
}
