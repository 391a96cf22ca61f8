namespace WizardFramework
{
    /// <summary>
    /// Base of the wizard controller: a component, so a form can hold the controller in its
    /// component container.
    /// </summary>
    public class WizardControllerBase : System.ComponentModel.Component
    {
    }
}
