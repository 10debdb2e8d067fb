#!/usr/bin/env bash
# Builds the plug-in, the stand-ins and the tests, then runs the tests with the xunit console runner under Mono
# (inside xvfb-run, since some tests touch Windows Forms). Extra arguments go to the runner (e.g. -method NAME).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build SelroLia.Gears.sln -c Debug -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
result=tests/bin/Debug/net48/test-results.xml
status=0
xvfb-run -a mono "$runner" tests/bin/Debug/net48/SelroLia.Gears.Plugin.Tests.dll -noshadow -noappdomain -xml "$result" "$@" || status=$?
if [ -f "$result" ]; then
    python3 - "$result" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
print(f"tests: {a.get('passed')} passed, {a.get('failed')} failed, {a.get('skipped')} skipped")
PY
fi
exit $status
