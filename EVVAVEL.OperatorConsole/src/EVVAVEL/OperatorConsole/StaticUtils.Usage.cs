using System;
using System.Collections.Generic;
using ALVATRA;
using Lorbenix.GenericLib;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// The console's caches of clients, projects and their surveys (ClientProjectCache, ProjectSurveyCache), which
	/// the usage and payment reports and the tree's lookups read: filled once the user is signed in, and kept up
	/// to date by the provider's events.
	/// </summary>
	public static partial class StaticUtils
	{
		public static void FillProjectCaches(ALVATRAProvider inProvider)
		{
			DicOfList<Guid, Guid> clientProjects, projectSurveys;
			List<Guid> invisibleClients;
			Dictionary<Guid, string> projectNames, clientNames;
			string error;
			if (inProvider.GetAllClientProjects(out clientProjects, out invisibleClients, out projectNames, out clientNames, out error))
			{
				ClientProjectCache.Instance.SetList(clientProjects, invisibleClients, projectNames, clientNames);
			}
			if (inProvider.GetAllProjectSurveys(out projectSurveys, out error))
			{
				ProjectSurveyCache.Instance.AddSurveyRange(projectSurveys);
			}
			ClientProjectCache.Instance.Init(inProvider);
			ProjectSurveyCache.Instance.Init(inProvider);
		}
	}
}
