#!/usr/bin/env bash
# Builds everything, runs the tests under Xvfb and prints "N passed, N failed"; exits non-zero
# when a test failed or the build did not succeed.
cd "$(dirname "$0")/.." || exit 1
dotnet build PCPOSECR_TOOL.slnx -nologo -v q -clp:ErrorsOnly || exit 1
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xml="$(mktemp)"
xvfb-run -a mono "$runner" tests/bin/Debug/net48/EcrTests.dll -noshadow -xml "$xml" "$@"
passed=$(grep -o 'passed="[0-9]*"' "$xml" | head -1 | grep -o '[0-9]*')
failed=$(grep -o 'failed="[0-9]*"' "$xml" | head -1 | grep -o '[0-9]*')
rm -f "$xml"
echo "${passed:-0} passed, ${failed:-1} failed"
[ "${failed:-1}" = 0 ] && [ "${passed:-0}" -gt 0 ]
