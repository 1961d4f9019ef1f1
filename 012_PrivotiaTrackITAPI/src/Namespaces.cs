// The files of this project name these namespaces in using directives only; no type of theirs is
// used here. They are declared so that those directives resolve.

namespace Privotia.Shared.Reports
{
}

namespace trackit_common
{
}
