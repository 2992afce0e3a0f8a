/*
 * Turns button and screen sizes into a chain of ratios kept in public static fields.
 * buttoncalculations must run the steps in this order, because ydashfun and zfun read fields that
 * the earlier steps wrote.
 */
using UnityEngine;




public class guiControl : MonoBehaviour
{
public static float zval;
public static float xval;
public static float xdashval;
public static float ydashval;
public static float buttonwidth;
public static float buttonheight;
public static float pageres;
public static float minscreen;




public static void xfun(float buttonwidth,float buttonheight)
{


xval=buttonwidth/buttonheight;

}

public static void xdashfun(float buttonwidth,float pageres,float minscreen)
{

xdashval=(buttonwidth*minscreen)/pageres;

}

public static void ydashfun(float minscreen,float xdashval)
{

ydashval=minscreen/xdashval;



}

public static void zfun()
{

zval=xval*ydashval;




}

public static void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)

{
// Example: 100, 50, 800, 400 give xval 2, xdashval 50, ydashval 8 and zval 16, which is pageres
// over buttonheight.
xfun(buttonwidth, buttonheight);
xdashfun(buttonwidth,pageres,minscreen);
ydashfun(minscreen,xdashval);
zfun();

}






void Start () {

}

// Update is called once per frame
void Update () {
}
}
