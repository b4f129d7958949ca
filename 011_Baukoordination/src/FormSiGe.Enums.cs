using LanbeVio.UiControls;
using Baukoordination.DataTypes;
using System.IO.Compression;
using System.Reflection;
using static LanbeVio.Globals;


namespace Baukoordination
{
	public partial class FormSiGe : AvaForm
	{
		#region TextVariables

		private void SetTextVariables()
		{
			TextVariablesSiGe.SetSiGe(Tv, _data);
		}

		#endregion TextVariables

		#region Form events

		public enum ItemSource
		{
			Projekt,
			Zukunft,
			Template,

			// Names other callers use for the plan's own measures.
			Main = Projekt,
			Sige = Projekt
		}

		/// <summary>
		/// Zustand der einfügung von Vorlage
		/// </summary>
		public enum TemplateInsertStatus
		{
			/// <summary>
			/// nichts angefordert
			/// </summary>
			None,

			/// <summary>
			/// Einfügen/Ersetzen der aktuellen BT
			/// </summary>
			CurrentBt,

			/// <summary>
			/// Einfügen/Ersetzen der bestehenden BT
			/// </summary>
			OtherBt
		}


		/// <summary>
		/// Module des Programms, deren Daten bearbeitet werden
		/// </summary>
		public enum Module
		{
			None,
			MassnahmenSiGe,
			Gemeinsame,
			MassnahmenZukunft
		}


		private async void ProcessStartupFileRequestsQueue()
		{
			// The check runs before any path is dequeued, so while a load is in progress the
			// queued paths stay in the queue.
			if (IsDisposed || Disposing || IsLoading)
				return;

			// Each path is awaited before the next is dequeued, so the projects open one after
			// another in queue order.
			while (_startupFileRequests.TryDequeue(out var path))
			{
				// Closing the window mid-queue stops the loop; the remaining paths are left
				// undequeued.
				if (IsDisposed || Disposing)
					break;

				await LoadExternalProjectAsync(path);
			}
		}

		#endregion Form events
	}
}
