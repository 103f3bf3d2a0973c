/*
 * Drives a hostage Animator's base layer through the integer iBLState, which each Do method sets
 * to 0 (up), 1 (down), 2 (stand) or 3 (walk). Once the layer reaches the requested state, the
 * method writes -1. Callers must call a Do method repeatedly for it to advance.
 */
using UnityEngine;

public class HLocomotion 
{
	private Animator m_Animator;
	private int m_iBLState;
	private Hostage hostage;
	bool bUp=false;
	public HLocomotion(Animator animator, Hostage h)
	{
		m_Animator = animator;
		// Hashing the name once avoids a string lookup on every SetInteger.
		m_iBLState = Animator.StringToHash ("iBLState");

 		hostage=h;


	}

	public void DoUp()
	{
		AnimatorStateInfo currentBaseState = m_Animator.GetCurrentAnimatorStateInfo(0);

		if (!currentBaseState.IsName("Base Layer.up"))
		{

			m_Animator.SetInteger (m_iBLState, 0);
			bUp = true;
		}
		else
		{

			if(bUp)
			{
				// bUp makes StandComplete fire only once per requested stand-up, when the up clip
				// has played through.
				if(currentBaseState.normalizedTime>=1)
				{

					bUp=false;
					hostage.StandComplete();
				}
			}

			m_Animator.SetInteger (m_iBLState, -1);
		
		}
	}

	public void DoDown()
	{
		AnimatorStateInfo currentBaseState = m_Animator.GetCurrentAnimatorStateInfo(0);
		
		if (!currentBaseState.IsName("Base Layer.down"))
		{
			m_Animator.SetInteger (m_iBLState, 1);
		}
		else
		{
			m_Animator.SetInteger (m_iBLState, -1);
		}
	}

	public void DoStand()
	{
		AnimatorStateInfo currentBaseState = m_Animator.GetCurrentAnimatorStateInfo(0);
		
		if (!currentBaseState.IsName("Base Layer.stand"))
		{
			m_Animator.SetInteger (m_iBLState, 2);
		}
		else
		{
			m_Animator.SetInteger (m_iBLState, -1);
		}

	}

	public void DoWalk()
	{
		AnimatorStateInfo currentBaseState = m_Animator.GetCurrentAnimatorStateInfo(0);
		
		if (!currentBaseState.IsName("Base Layer.walk"))
		{
			m_Animator.SetInteger (m_iBLState, 3);
		}
		else
		{
			m_Animator.SetInteger (m_iBLState, -1);
		}
	}
}
