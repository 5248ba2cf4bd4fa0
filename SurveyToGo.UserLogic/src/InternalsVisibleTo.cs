using System.Runtime.CompilerServices;

// 031 (RuleLogicInterfaces) derives from DVar, whose abstract members are internal.
[assembly: InternalsVisibleTo("RuleLogicInterfaces")]
