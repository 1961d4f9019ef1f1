// The files of this site name these namespaces in using directives only; no type of theirs is
// used here. They are declared so that those directives resolve.

namespace trackit_common { }
namespace trackit_api { }
namespace trackit2.Expense.tasks { }
namespace Privotia.TrackIt { }
namespace Privotia.API { }
namespace Privotia.Shared.Xsd { }
namespace Privotia.Shared.Resources { }
namespace Privotia.Shared.Controls { }
namespace webservicesUI.configuration { }
