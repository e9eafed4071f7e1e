// 003's Briraria.Lock classes (ComputerId, DeactiveCodes, CrcStream and the lock checks) are used
// by 004 without a using line: both folders build as one assembly.
global using Briraria.Lock;
