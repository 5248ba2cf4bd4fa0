using EVVAVEL.RuleLogic.Interfaces;

namespace RulesCreatorTestBed
{
    /// <summary>
    /// Definition of the IRuleRuntimeEnvironment interface for the dummy rule run time environment.
    /// </summary>
    public class DummyRuleEnvironment : IRuleRuntimeEnvironment
    {
       /// <summary>
       /// A test environment with no subject or location; rules that read CurrentData or
       /// CurrentLocation get null here.
       /// </summary>
       public ISubjectData CurrentData { get { return null; } }
       /// <summary>
       /// A new stub is made on every access.
       /// </summary>
       public IRuleFunctions RuleAPI { get { return new RuleFunctionsImpl(); } }
        public INotificationFunctions NotificationAPI { get { return new NotificationFunctionsImpl(); } }
        public ILocationData CurrentLocation { get { return null; } }
    }
}
