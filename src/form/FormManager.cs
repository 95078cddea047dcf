using UnityEngine;
using bririlin.unity.form;

namespace form
{
    public class FormManager : FormManagerBase
    {
	    ///<summary>the id of the last form that we saw </summary>
	    private int lastTopFormId_;
	    ///<summary>the type of the last form that we saw </summary>
	    private int lastTopFormType_;
	    /// <summary>the index of the character that the form displays.</summary>
	    private int lastTopFormChara_;
	    
	    /// <summary>the counter</summary>
	    public int loopCounter_; // update cycle counter
	    
	    /// <summary>
	    /// Initializes a new instance of the <see cref="form.FormManager"/> class.
	    /// </summary>
	    internal FormManager()
	    {
		    this.SetTargetFps(20);
		    lastTopFormId_ = -1;
		    lastTopFormType_ = -1;
	    }

	    private static FormManager instance_ = null;

	    public static FormManager GetInstance()
	    {
		    if (instance_ == null)
		    {
			    instance_ = new FormManager();
		    }
		    return instance_;
	    }

	    public override void Resume()
	    {
		    base.Resume();
	    }

	    /// <summary>
	    /// Raises the pre update event.
	    /// It handles the sub form. For example, when the next sub
	    /// form is of the same type and the character changes,
	    /// the form will wait for some time to give a chance to draw.
	    /// </summary>
	    protected override void PreUpdate()
	    {
		    base.PreUpdate();
		    bririlin.unity.form.FormBase topForm = GetTopForm();
		
		    if (topForm.GetId() == 4)
		    {
			    SubForm subForm = (SubForm)topForm;
			    // if the this form is the same as the last one
			    // the character may be different 
			    // now we should add an wait time to give a chance to draw the sub form
			    if ((topForm.GetId() == lastTopFormId_) && (subForm.type_ == SubForm.TYPE_TALK) && (subForm.type_ == lastTopFormType_) && (subForm.humanCharaIndex_ != lastTopFormChara_))
			    {
				    subForm.wait_ = 5;
			    }
			
			    // check for touch event delay in MainForm
			    if ((lastTopFormId_ == 2) && (subForm.type_ == SubForm.TYPE_TALK))
			    {
				    subForm.touchInvalidTime_ = java.lang.JSystem.CurrentTimeMillis();
			    }
			
			    lastTopFormType_ = subForm.type_;
			    lastTopFormChara_ = subForm.humanCharaIndex_;
		    }
		
		    lastTopFormId_ = topForm.GetId();
	    }

	    protected override void Updated()
	    {
		    main.AppData mainData = main.AppData.GetInstance();
		    // cycle counter
		    loopCounter_ = (loopCounter_ + 1) % int.MaxValue;
		    
		    base.Updated();
	    }

	    protected override void PreDraw()
	    {
		    base.PreDraw();
	    }

	    protected override void Drawn()
	    {
		    base.Drawn();
	    }

	    protected override bool DoTerminationDialog()
	    {
		    Debug.LogWarning("DoTerminationDialog");
		    if (GameDefines.B_NeedCallSDKQuit){
			    TalkingDataGA.DoSDKCallQuit();
			    return false;
		    }
		    else{
			    return base.DoTerminationDialog();		
		    }
	    }

    }
}
