/*
 * Drives an enemy's Animator by writing parameters. Each Do method checks base layer 0: if it is
 * not yet in the named state, it sets iBLState to that state's code (run 0, walk 1, reload 2, die
 * 4, shoot 6, idle 7). Once the state is reached, it sets iBLState to -1 to clear the request, and
 * float parameters pick a variant inside the state. The Do methods must keep being called for the
 * -1 reset and reload completion to happen.
 */
using UnityEngine;

public class TLocomotion2 {
	
	/// <summary>
	/// Reload variant sent to fReload: -1 means no reload is under way, and it is 1 while one runs.
	/// </summary>
	public int fReload = -1;
	
	// Unity components
	private Animator	   m_Animator;
	
	/// <summary>
	/// Animator parameter hashes, computed once in the constructor so that each Set call skips
	/// string hashing.
	/// </summary>
	private int		   m_iBLState;
	private int		   m_iNLState;
	
	private int		   m_fShoot;
	private int		   m_fDie;
	private int		   m_fReload;
	private int		   m_fIdle;
	private RoleI terrorist;
	
	private bool bReload;
	
	public TLocomotion2 (Animator animator,RoleI t)
	{
		m_Animator   = animator;
		
		m_iBLState  = Animator.StringToHash("iBLState");
		m_iNLState  = Animator.StringToHash("iNLState");

		m_fShoot 		= Animator.StringToHash("fShoot");
		
		m_fDie			= Animator.StringToHash ("fDie");
		m_fReload 		= Animator.StringToHash("fReload");
		m_fIdle   		= Animator.StringToHash("fIdle");
		terrorist = t;
	}
	
	public void DoRun()
	{
		if(!m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.run"))
		{
			m_Animator.SetInteger (m_iBLState,0);
		}
		else
		{
			m_Animator.SetInteger (m_iBLState,-1);
		}
	}
	
	public void DoWalk()
	{
		if(!m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.walk"))
		{
			m_Animator.SetInteger (m_iBLState,1);
		}
		else
		{
			m_Animator.SetInteger (m_iBLState,-1);
		}
	}
	
	public void DoReload()
	{
		AnimatorStateInfo stateInfo = m_Animator.GetCurrentAnimatorStateInfo(0);
		if(!stateInfo.IsName("Base Layer.reload"))
		{
			
			// Only the first call of a reload sets the variant; later calls made before the state
			// is entered keep it.
			if(fReload == -1)
			{
				fReload = 1;
			}
			
			m_Animator.SetInteger (m_iBLState,2);
			bReload = true;
		}
		else
		{
			// bReload makes completion fire once per reload this object started. It is cleared
			// together with fReload when normalizedTime reaches 1 (one full play), so 0.98 keeps
			// waiting and 1.0 completes.
			if(bReload)
			{
				if(stateInfo.normalizedTime >= 1)
				{
					fReload = -1;
					bReload = false;
					terrorist.ReloadComplete();
				}
			}
			m_Animator.SetInteger (m_iBLState,-1);
		}
		// Sent on every call, so the Animator sees -1 again after completion.
		m_Animator.SetFloat(m_fReload, fReload);
	} 
	
	public void DoDie(float fdie)
	{
		if(!m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.die"))
		{
			m_Animator.SetInteger (m_iBLState,4);// 4
		}
		else
		{
			m_Animator.SetInteger (m_iBLState,-1);
		}
		m_Animator.SetFloat(m_fDie, fdie); // 随机die动画，0,1,2,3
	}
	
	public void DoIdle(float i)
	{
		if(!m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.idle"))
		{
			m_Animator.SetInteger (m_iBLState,7);
		}
		else
		{
			m_Animator.SetInteger (m_iBLState,-1);
		}
		m_Animator.SetFloat(m_fIdle, i); // 随机idle动画，0,1
	}
	
	/// <summary>
	/// Shoot variants share one state and are chosen by fShoot: 0 crouch, 1 stand, 2 walk, 3 run, 4
	/// crouch run right, 5 crouch run left.
	/// </summary>
	public void DoShoot(float fshoot)
	{
		if(!m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.shoot"))
		{
			m_Animator.SetInteger (m_iBLState,6);// 开枪参数
		}
		else
		{
			m_Animator.SetInteger (m_iBLState,-1);
		}
		m_Animator.SetFloat(m_fShoot, 1); 
		
	}
	
	public void DoWalkShoot(float fwalkshoot)
	{
		if(!m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.shoot"))
		{
			m_Animator.SetInteger (m_iBLState,6);// 开枪参数
		}
		else
		{
			m_Animator.SetInteger (m_iBLState,-1);
		}
		m_Animator.SetFloat(m_fShoot, 2); 
		
	}
	
	public void DoRunShoot(float frunshoot)
	{
		if(!m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.shoot"))
		{
			m_Animator.SetInteger (m_iBLState,6);// 开枪参数
		}
		else
		{
			m_Animator.SetInteger (m_iBLState,-1);
		}
		m_Animator.SetFloat(m_fShoot, 3); 
	}
	
	public void DoCrouchRunShootRight(float frunshoot)
	{
		if(!m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.shoot"))
		{
			m_Animator.SetInteger (m_iBLState,6);// 开枪参数
		}
		else
		{
			m_Animator.SetInteger (m_iBLState,-1);
		}
		m_Animator.SetFloat(m_fShoot, 4); 
	}
	
	public void DoCrouchRunShootLeft(float frunshoot)
	{
		if(!m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.shoot"))
		{
			m_Animator.SetInteger (m_iBLState,6);// 开枪参数
		}
		else
		{
			m_Animator.SetInteger (m_iBLState,-1);
		}
		m_Animator.SetFloat(m_fShoot, 5); 
	}
	
	public void DoCrouchShoot(float fcrouchshoot)
	{
		
		if(!m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.shoot"))
		{
			m_Animator.SetInteger (m_iBLState,6);// 开枪参数
		}
		else
		{
			m_Animator.SetInteger (m_iBLState,-1);
		}
		m_Animator.SetFloat(m_fShoot, 0); 
		
	}
}
