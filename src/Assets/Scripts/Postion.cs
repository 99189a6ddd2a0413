/*
 * Plain holder of four integer fields (x, y, flg, index), each starting at zero.
 */
using UnityEngine;

public class Postion
{
    public int x=0;
    public int y = 0;
    public int flg = 0;
    public int index = 0;
}
