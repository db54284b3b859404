/*
 * Animator state behaviour that, on entering its state, sets RunActive or JumpActive when the
 * matching Run or Jump option is ticked.
 */
using UnityEngine;

public class PlayerAnimatorState : StateMachineBehaviour {
    public PlayerControlDirector1 PlayerD1;
    public bool Run;
        public bool RunActive;
    public bool Jump;
        public bool JumpActive;
    public bool Slide;
    public bool JumpToL;
    public bool JumpToR;

    public override void OnStateEnter(
        Animator animator, 
        AnimatorStateInfo animatorStateInfo, 
        int layerIndex
    ){
        // These flags are only ever set to true here, never cleared.
        if( Run == true ){ RunActive = true; }
        if( Jump == true ){ JumpActive = true; }
    }
}
