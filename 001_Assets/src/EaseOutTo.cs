/*
 * Moves an IControllable towards a 3D target and slows down as it gets close. Params are read as
 * in the other move behaviours: x and y are required, z defaults to 0, and param[3] can replace
 * the default factor of 0.05. Each Control call moves a fixed fraction of the remaining offset,
 * scaled by game speed, so steps shrink near the target. It snaps to the target and calls End once
 * the squared distance is 20 or less.
 */
using System;
using UnityEngine;

[System.Serializable]
public class EaseOutTo : Behavior
{
    private float m_Endx;
    private float m_Endy;
    private float m_Endz;
    private float m_vitesse;
    private float m_vitesseCarre;
    private Vector3D m_v;

    public EaseOutTo()
    {
        m_v = new Vector3D(0,0,0);

        m_vitesse = 0.05f;
    }

    public override void Init(MetaObject metaObject, Game context)
    {
        base.Init(metaObject,context);
        MetaBehavior metaBehavior = metaObject as MetaBehavior;
        UnityScript.Lang.Array param = metaBehavior.param;
        if (param[0] == null || FlashUtils.myIsNan(Convert.ToSingle(param[0])) || param[1] == null || FlashUtils.myIsNan(Convert.ToSingle(param[1])))
            new Error("ERROR :: MoveTo_c :: Init :: Wrong Paramaters : " + param);
        else
        {
            m_Endx = Convert.ToSingle(param[0]);
            m_Endy = Convert.ToSingle(param[1]);
            if (param[2] != null)
            {
                if (!FlashUtils.myIsNan(Convert.ToSingle(param[2])))
                    m_Endz = FlashUtils.myParseFloat((string)param[2]);
                else
                    new Error("ERROR: MoveTo :: Init :: Wrong Parameters : " + param);
            }
            else
                m_Endz = 0;
            if (param[3] != null)
            {
                if (!FlashUtils.myIsNan(Convert.ToSingle(param[3])))
                    m_vitesse = FlashUtils.myParseFloat((string)param[3]);
                else
                    new Error("ERROR: MoveTo :: Init :: Wrong Parameters" + param);
            }
            m_vitesseCarre = m_vitesse * m_vitesse;
        }

    }

    public override void Control(Game context, IControllable controllable)
    {
        if (controllable == null)
            new Error("ERROR : contrallable must be non-null");
        else
        {
            Vector3D pos = controllable.GetPosition3D();

            // The fixed threshold of 20 on squared distance (about 4.47 units) is needed because
            // proportional steps with a factor below 1 never land exactly on the target.
            if ((pos.x - m_Endx)*(pos.x - m_Endx) + (pos.y - m_Endy) * (pos.y - m_Endy) + (pos.z - m_Endz) * (pos.z - m_Endz) <= 20)
            {
                pos.x = m_Endx;
                pos.y = m_Endy;
                pos.z = m_Endz;
                controllable.SetPosition3D(pos);
                End(context);
            }
            else
            {

                // The offset is deliberately not normalised. With factor 0.05 and speed 1, an
                // offset of 100 gives a step of 5, then 4.75, and so on.
                m_v.x = (m_Endx - pos.x);
                m_v.y = (m_Endy - pos.y);
                m_v.z = (m_Endz - pos.z);

                pos.x = pos.x + m_v.x * m_vitesse * context.speedManager.GetSpeed();
                pos.y = pos.y + m_v.y * m_vitesse * context.speedManager.GetSpeed();
                pos.z = pos.z + m_v.z * m_vitesse * context.speedManager.GetSpeed();

                controllable.SetPosition3D(pos);
            }


        }
    }


}
