/*
 * Serializable holder of three integer stats: hp, atk and def.
 */
using UnityEngine;

//パラメータ保持クラス
[System.Serializable]
public class ParamClass
{
    public int hp;
    public int atk;
    public int def;
}
