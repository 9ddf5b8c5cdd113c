#!/usr/bin/env bash
# Runs the service on two jobs and checks its log.
cd "$(dirname "$0")/.."
rm -rf jobs service.log
dotnet build -nologo -v q || exit 1
poll() { for i in $(seq 100); do eval "$1" && return; sleep 0.1; done; }
mono-service -d:. -l:service.lock bin/Debug/net48/InDesignProcessingService.exe
poll 'grep -qs "find a part" service.log'
mkdir jobs && echo '<job/>' > jobs/job.xml && : > jobs/empty.xml && : > jobs/note.txt
poll 'test -f jobs/job.xml.done -a -f jobs/empty.xml.failed'
kill $(cat service.lock); poll "! test -f service.lock"
pass=0; fail=0
for check in 'e started' 'find a part' 'job.xml.done' 'empty.xml.failed' 'e stopped'; do
    grep -q "$check" service.log && pass=$((pass+1)) || { fail=$((fail+1)); echo "FAIL: $check"; }
done
test -f jobs/note.txt && pass=$((pass+1)) || { fail=$((fail+1)); echo "FAIL: note.txt taken"; }
echo "$pass passed, $fail failed"
test $fail -eq 0
