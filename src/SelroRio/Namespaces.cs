// Namespaces named by the usings of WSClass.cs; no type of theirs is used.
namespace org.w3.www._2005._08.addressing { }
namespace org.oasis_open.docs.wss._2004._01.oasis_200401_wss_wssecurity_secext_1._0 { }
namespace org.oasis_open.docs.wss._2004._01.oasis_200401_wss_wssecurity_utility_1._0 { }
