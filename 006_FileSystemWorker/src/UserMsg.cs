/*
 * Message manager for this module that supplies no module-specific ResourceManager.
 */
using System.Resources;
using UIMessager.Services.UserMsgManager;

namespace FileSystemWorker {
	class UserMsg:UserMsgManager {
		protected override ResourceManager ResCurrentModule {
			get { return null; }
		}
	}
}
